using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DiscUtils.Iso9660;
using Sytemex.V1.Domain;
using Xunit;

// Config.Instance, the stand-in drives' folder and the trays are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sytemex.V1.Tests
{
    static class TestSupport
    {
        public static string NewFolder()
        {
            return Directory.CreateTempSubdirectory("sytemex").FullName;
        }

        public static string WriteFile(string folder, string name, string content)
        {
            string path = Path.Combine(folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>
        /// The devices of a new DeviceManager over as many stand-in drives as asked for, with
        /// Config's temporary folder at a real folder.
        /// </summary>
        public static List<IDevice> Devices(int drives)
        {
            string root = NewFolder();
            for (int i = 1; i <= drives; i++)
                Directory.CreateDirectory(Path.Combine(root, "drive" + i));
            Environment.SetEnvironmentVariable("SYTEMEX_DRIVES", root);
            Config.Instance.tempDir = NewFolder();
            return new DeviceManager().Devices;
        }

        public static string DriveFolder(IDevice device)
        {
            return device.Id;
        }

        /// <summary>
        /// A project of a file (a.txt, 5 bytes) and a folder (docs, holding b.txt, 6 bytes).
        /// </summary>
        public static ProjectViewP Project(string source)
        {
            var project = new ProjectViewP { Label = "DATA" };
            project.Items.Add(new ProjectView(WriteFile(source, "a.txt", "alpha")));
            WriteFile(source, "docs/b.txt", "bravo!");
            project.Items.Add(new ProjectView(Path.Combine(source, "docs")));
            return project;
        }

        public static string MakeIso(params string[] namesAndContents)
        {
            var builder = new CDBuilder { UseJoliet = true };
            for (int i = 0; i < namesAndContents.Length; i += 2)
                builder.AddFile(namesAndContents[i], Encoding.UTF8.GetBytes(namesAndContents[i + 1]));
            string path = Path.Combine(NewFolder(), "image.iso");
            builder.Build(path);
            return path;
        }

        /// <summary>
        /// The files of an ISO image, by path without version, with their sizes.
        /// </summary>
        public static SortedDictionary<string, long> ReadIso(string path)
        {
            var files = new SortedDictionary<string, long>();
            using (var stream = File.OpenRead(path))
            using (var cd = new CDReader(stream, true))
            {
                foreach (var file in cd.GetFiles("", "*.*", SearchOption.AllDirectories))
                    files.Add(file.TrimStart('\\').Split(';')[0], cd.GetFileLength(file));
            }
            return files;
        }

        public static SortedDictionary<string, long> ReadFolder(string folder)
        {
            var files = new SortedDictionary<string, long>();
            foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                files.Add(Path.GetRelativePath(folder, file).Replace('/', '\\'), new FileInfo(file).Length);
            return files;
        }
    }
}
