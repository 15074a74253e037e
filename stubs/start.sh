#!/usr/bin/env bash
# Lays out a demo application folder (update.exe, demo.ini), serves the stand-in application as
# demo.zip from the stand-in update server on 127.0.0.1:8765, and runs the updater there.
set -e
cd "$(dirname "$0")"
out=$(mktemp -d)
dotnet build -v q ../src/update -o $out/app
dotnet build -v q demo -o $out/demo
mkdir $out/softwareUpdate
printf '[demo]\nnewVer=n\n' >$out/app/demo.ini
(cd $out/demo && zip -q -P ZIP_PASSWORD_PLACEHOLDER ../softwareUpdate/demo.zip demo.exe)
echo "demo=$(md5sum <$out/demo/demo.exe | cut -c1-32)&" >$out/softwareUpdate/version.html
python3 update-server.py $out 8765 & trap "kill $!" EXIT
cd $out/app
MONO_IOMAP=all http_proxy=http://127.0.0.1:8765 xvfb-run -a mono update.exe
cat starts.txt demo.ini
