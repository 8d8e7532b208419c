namespace LanriNia.Communicator.Utilities.Files
{
    public interface IDirectory
    {
        bool Exists(string path);
    }

    public interface IDirectoryFactory
    {
        IDirectory Get();
    }
}
