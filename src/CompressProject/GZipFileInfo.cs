namespace CompressProject
{
    public class GZipFileInfo
    {

    }
}
