// Stand-in for the Windows Script Host's WshShell and IWshShortcut (IWshRuntimeLibrary): the
// special folders and the shortcut files. A shortcut is saved as a desktop entry that starts its
// target with Mono.
using System;
using System.Collections.Generic;
using System.IO;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public WshShell()
        {
            SpecialFolders = new IWshCollection();
        }

        public IWshCollection SpecialFolders { get; }

        public object CreateShortcut(string PathLink)
        {
            return new IWshShortcut(PathLink);
        }
    }

    public class IWshCollection
    {
        /// <summary>
        /// Linux desktops are per user, so the all-users desktop is the user's own; the
        /// all-users programs menu is the framework's common programs folder.
        /// </summary>
        private static readonly Dictionary<string, Environment.SpecialFolder> Folders = new Dictionary<string, Environment.SpecialFolder>(StringComparer.OrdinalIgnoreCase)
        {
            { "AllUsersDesktop", Environment.SpecialFolder.DesktopDirectory },
            { "AllUsersPrograms", Environment.SpecialFolder.CommonPrograms }
        };

        /// <summary>
        /// The folder's path, created when missing, as Windows always has it.
        /// </summary>
        public object Item(object Index)
        {
            if (!Folders.TryGetValue(Index?.ToString() ?? string.Empty, out Environment.SpecialFolder folder))
                throw new ArgumentException("Unknown special folder " + Index);
            string path = Environment.GetFolderPath(folder);
            if (path.Length > 0)
                Directory.CreateDirectory(path);
            return path;
        }
    }

    public class IWshShortcut
    {
        public IWshShortcut(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }
        public string TargetPath { get; set; }
        public string Description { get; set; }

        public void Save()
        {
            File.WriteAllLines(FullName, new[]
            {
                "[Desktop Entry]",
                "Type=Application",
                "Name=" + Description,
                "Exec=env MONO_IOMAP=all mono \"" + TargetPath + "\""
            });
        }
    }
}
