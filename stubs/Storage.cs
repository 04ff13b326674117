// Stand-in for Microsoft.Xna.Framework.Storage (XNA 3.1), which MonoGame does not have and no package
// serves. A container is a real folder on disk, under the user's local application data
// (XDG_DATA_HOME on Linux), named after the game.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public bool IsConnected { get { return true; } }

        public StorageContainer OpenContainer(string titleName)
        {
            return new StorageContainer(titleName);
        }
    }

    public class StorageContainer : IDisposable
    {
        public string Path { get; private set; }

        internal StorageContainer(string titleName)
        {
            Path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), titleName);
            Directory.CreateDirectory(Path);
        }

        public void Dispose()
        {
        }
    }
}
