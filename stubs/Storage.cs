// Stand-in for Microsoft.Xna.Framework.Storage, which MonoGame does not have: the console's
// storage device is the folder that saves go to, the user's local application data folder
// ($XDG_DATA_HOME, else ~/.local/share, on Linux).
using System;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        public StorageDevice()
        {
            RootDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                Environment.SpecialFolderOption.Create);
        }

        public string RootDirectory { get; private set; }
    }
}
