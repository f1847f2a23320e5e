/*
 * Exercises ProjectViewP as it reads ISO images, writes a project to a new image, checks file
 * names, and saves and loads project files. ISO images and source folders are built fresh in
 * temporary folders by TestSupport, so the tests share no files.
 */
using System.IO;
using System.Linq;
using Sytemex.V1.Base;
using Sytemex.V1.Domain;
using Xunit;
using static Sytemex.V1.Tests.TestSupport;

namespace Sytemex.V1.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void OpensAnIsoImageAsAProject()
        {
            // Paths with a backslash put the two files inside a folder named dir.
            var project = new ProjectViewP { PathToWriteIso = MakeIso("readme.txt", "12345", "dir\\a.txt", "abc", "dir\\b.txt", "defg") };

            // A project opened from an image is expected to be read-only.
            Assert.True(project.ReadOnly);
            Assert.Equal(new[] { "dir", "readme.txt" }, project.Items.Select(i => i.Name));
            var dir = project.Items[0];
            Assert.Equal(ProjectViewKind.Folder, dir.Type);
            Assert.True(dir.FromIso);
            Assert.Equal(new[] { "a.txt", "b.txt" }, dir.Items.Select(i => i.Name));
            // Folder size is the sum of its files: 3 bytes plus 4 bytes gives 7, and with
            // readme.txt's 5 bytes the project holds 12.
            Assert.Equal(7, dir.SizeInt);
            Assert.Equal(12, project.SizeInt);
            // The counts cover only the top-level items, readme.txt and dir, not the two files
            // inside dir.
            Assert.Equal(1, project.FileCount);
            Assert.Equal(1, project.DirCount);
            // Info is expected to combine the two counts with the total size in bytes.
            Assert.Equal("1 folders, 1 files — 12 B", project.Info);
        }

        [Fact]
        public void BurnsAProjectOpenedFromAnIso()
        {
            // With no drive folders, the first device the manager reports is used, and it is
            // expected to write to PathToCreateIso.
            var image = Devices(0)[0];
            var project = new ProjectViewP { PathToWriteIso = MakeIso("readme.txt", "12345", "dir\\a.txt", "abc") };
            project.PathToCreateIso = Path.Combine(NewFolder(), "again.iso");

            Assert.True(image.Write(project));

            // The new image must hold the same file paths and sizes as the source image.
            Assert.Equal(ReadIso(project.PathToWriteIso), ReadIso(project.PathToCreateIso));
            // The source image still opens with its two top-level items after being written again.
            Assert.Equal(2, new ProjectViewP { PathToWriteIso = project.PathToWriteIso }.Items.Count);
        }

        [Fact]
        public void FindsTheFileNamesThatADiscCannotHold()
        {
            var project = Project(NewFolder());
            project.Items.Add(new ProjectView { Name = "my notes-1.txt" });
            // Spaces, hyphens and dots are accepted; the method returns true only once a name
            // holds a character such as a question mark.
            Assert.False(project.CheckIncorrectFileNames(project.Items));

            project.Items.Add(new ProjectView { Name = "what?" });
            Assert.True(project.CheckIncorrectFileNames(project.Items));
        }

        [Fact]
        public void SavesAndLoadsAProjectFile()
        {
            var project = Project(NewFolder());
            project.Label = "BACKUP";
            project.WriteSpeed = 5440;
            project.QuickFormat = false;
            project.CloseMedia = true;
            project.EjectWhenFinished = true;
            project.Verification = VerificationKind.Full;
            // The sub folder does not exist yet, so Save is expected to create it.
            string path = Path.Combine(NewFolder(), "sub", "project.xml");

            Assert.True(project.Save(path));
            var loaded = new ProjectViewP();
            Assert.True(loaded.Load(path));

            Assert.Equal("BACKUP", loaded.Label);
            Assert.Equal(5440, loaded.WriteSpeed);
            Assert.Equal(VerificationKind.Full, loaded.Verification);
            Assert.False(loaded.QuickFormat);
            Assert.True(loaded.CloseMedia);
            Assert.True(loaded.EjectWhenFinished);
            // A project loaded from a project file is editable, unlike one opened from an image.
            Assert.False(loaded.ReadOnly);
            Assert.Equal(project.Items.Select(i => i.Path), loaded.Items.Select(i => i.Path));
            // The sizes 5 and 6 are those of a.txt and of the docs folder holding b.txt, as built
            // by TestSupport.Project.
            Assert.Equal(new long[] { 5, 6 }, loaded.Items.Select(i => i.SizeInt));
            Assert.Equal(new[] { ProjectViewKind.File, ProjectViewKind.Folder }, loaded.Items.Select(i => i.Type));
        }

        [Fact]
        public void LoadingAFileThatIsNotAProjectFails()
        {
            var project = new ProjectViewP();
            // Well-formed XML that is not a project file is rejected, and so is a path that does
            // not exist; neither throws.
            Assert.False(project.Load(WriteFile(NewFolder(), "notes.xml", "<notes>no project</notes>")));
            Assert.False(project.Load(Path.Combine(NewFolder(), "missing.xml")));
        }
    }
}
