// Stand-in for EasyStorage, a third-party XNA saving library that no registry serves: a small
// working replacement written from the game's calls. Files go to disk, one folder per container,
// under the chosen StorageDevice.
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

namespace EasyStorage
{
    /// <summary>
    /// Reads or writes a save file's stream.
    /// </summary>
    public delegate void FileAction(Stream stream);

    /// <summary>
    /// A save device. PromptForDevice chooses the device on the next update and then raises
    /// DeviceSelected.
    /// </summary>
    public class SaveDevice : GameComponent
    {
        private readonly object fileLock = new object();
        private bool prompting;

        public event EventHandler<EventArgs> DeviceSelected;

        public SaveDevice(Game game)
            : base(game)
        {
        }

        public StorageDevice Device { get; private set; }

        public bool IsReady
        {
            get { return Device != null; }
        }

        public void PromptForDevice()
        {
            prompting = Device == null;
        }

        public override void Update(GameTime gameTime)
        {
            if (prompting)
            {
                prompting = false;
                Device = new StorageDevice();
                if (DeviceSelected != null)
                {
                    DeviceSelected(this, EventArgs.Empty);
                }
            }
        }

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(GetPath(containerName, fileName));
        }

        public void Load(string containerName, string fileName, FileAction loadAction)
        {
            lock (fileLock)
            {
                using (FileStream stream = File.OpenRead(GetPath(containerName, fileName)))
                {
                    loadAction(stream);
                }
            }
        }

        /// <summary>
        /// Writes the file off the game's thread.
        /// </summary>
        public Task SaveAsync(string containerName, string fileName, FileAction saveAction)
        {
            string path = GetPath(containerName, fileName);
            return Task.Run(() =>
            {
                lock (fileLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (FileStream stream = File.Create(path))
                    {
                        saveAction(stream);
                    }
                }
            });
        }

        private string GetPath(string containerName, string fileName)
        {
            return Path.Combine(Device.RootDirectory, containerName, fileName);
        }
    }
}
