#!/usr/bin/env python3
# Stand-in for the update server: serves FOLDER on 127.0.0.1:PORT (0: any free port) and prints the port.
# The updater reaches it through http_proxy, so a request carries the absolute URL: served by its path.
import functools, http.server, sys, urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        return super().translate_path(urllib.parse.urlsplit(path).path)


server = http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2])), functools.partial(Handler, directory=sys.argv[1]))
print(server.server_address[1], flush=True)
server.serve_forever()
