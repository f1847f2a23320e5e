using System;
using System.IO;
using System.Linq;
using Sytemex.V1.Base;
using Sytemex.V1.Domain;
using Xunit;
using static Sytemex.V1.Tests.TestSupport;

namespace Sytemex.V1.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void ListsTheImageDriveAndTheStandInDrives()
        {
            var devices = Devices(2);

            Assert.Equal(3, devices.Count);
            Assert.Equal(DiscKind.ISO, devices[0].Type);
            Assert.Equal(Convector.DiscKind2String(DiscKind.HDD), devices[0].Name);
            Assert.Equal(new[] { "Stand-in [drive1]", "Stand-in [drive2]" }, devices.Skip(1).Select(d => d.Name));
            Assert.All(devices.Skip(1), d => Assert.Equal(DiscKind.DVD, d.Type));
        }

        [Fact]
        public void DetectsTheMediaOfADriveAndOfTheImageDrive()
        {
            var devices = Devices(1);
            var drive = devices[1];
            Assert.True(drive.DetectMedia());
            Assert.Equal(DiscKind.DVD, drive.MediaType);
            // 4700372992 is 2295104 sectors of 2048 bytes; a blank disc has all of it free and no
            // session.
            Assert.Equal(4700372992L, drive.SizeInt);
            Assert.Equal(drive.SizeInt, drive.AvailableSizeInt);
            Assert.Equal(0, drive.Sessions);
            Assert.True(drive.Erasable);
            // 2720, 5440 and 10880 sectors per second are 4, 8 and 16 times 680; the list ends
            // with an extra entry of speed -1.
            Assert.Equal(new[] { "4X", "8X", "16X", Convector.Speed2String(-1) }, drive.WriteSpeeds.Select(s => s.Name));
            Assert.Equal(-1, drive.WriteSpeeds.Last().Speed);

            // A 10-byte file leaves (4700372992 - 10) / 2048 = 2295103 free sectors after integer
            // division, one sector fewer than when blank, and a disc with files counts as one
            // session.
            WriteFile(DriveFolder(drive), "old.txt", "0123456789");
            Assert.True(drive.DetectMedia());
            Assert.Equal(drive.SizeInt - 2048, drive.AvailableSizeInt);
            Assert.Equal(1, drive.Sessions);

            // Index 0 makes the image drive a CD of ListTypes[0]'s size. The index is set back to
            // 1, the default, because Config.Instance is shared with the other tests.
            Config.Instance.devTypeIdx = 0;
            Assert.True(devices[0].DetectMedia());
            Assert.Equal(DiscKind.CD, devices[0].MediaType);
            Assert.Equal(TypeDeviceList.ListTypes[0].Length, devices[0].SizeInt);
            Config.Instance.devTypeIdx = 1;
        }

        [Fact]
        public void TheTrayOpensAndCloses()
        {
            var drive = Devices(1)[1];
            drive.Pull();
            Assert.False(drive.HasDisc());
            Assert.False(drive.DetectMedia());
            Assert.Equal(Convector.ImapiError2String(0xC0AA0202), Convector.Exception2String(drive.LastException));
            drive.Insert();
            Assert.True(drive.HasDisc());
        }

        [Fact]
        public void WritesAProjectToAnIsoFileWithTheImageDrive()
        {
            var image = Devices(0)[0];
            var project = Project(NewFolder());
            project.PathToCreateIso = Path.Combine(NewFolder(), "out.iso");

            Assert.True(image.Write(project));

            Assert.Null(image.LastException);
            // Paths inside the ISO use backslashes, and the project helper is expected to give
            // a.txt of 5 bytes and docs\b.txt of 6. Reopened as a project, the ISO shows only its
            // top-level items.
            Assert.Equal(new[] { "a.txt", "docs\\b.txt" }, ReadIso(project.PathToCreateIso).Keys);
            Assert.Equal(new long[] { 5, 6 }, ReadIso(project.PathToCreateIso).Values);
            var opened = new ProjectViewP { PathToWriteIso = project.PathToCreateIso };
            Assert.Equal(new[] { "a.txt", "docs" }, opened.Items.Select(i => i.Name).OrderBy(n => n));
        }

        [Fact]
        public void WritesProjectsToADiscInSessions()
        {
            var drive = Devices(1)[1];
            Assert.True(drive.Write(Project(NewFolder())));

            var second = new ProjectViewP();
            second.Items.Add(new ProjectView(WriteFile(NewFolder(), "c.txt", "charlie")));
            Assert.True(drive.Write(second));

            // The second write imports the disc's first session, so a.txt and docs stay beside
            // c.txt; the 18 bytes of the three files fit in one sector.
            Assert.Equal(new[] { "a.txt", "c.txt", "docs\\b.txt" }, ReadFolder(DriveFolder(drive)).Keys);
            Assert.True(drive.DetectMedia());
            Assert.Equal(drive.SizeInt - 2048, drive.AvailableSizeInt);
        }

        [Fact]
        public void ErasesADisc()
        {
            var drive = Devices(1)[1];
            // The old file sits in a sub-folder, so erasing must remove folders as well as files.
            WriteFile(DriveFolder(drive), "dir/old.txt", "old");

            Assert.True(drive.Erase(new ProjectViewP()));

            Assert.Empty(Directory.GetFileSystemEntries(DriveFolder(drive)));
            drive.DetectMedia();
            Assert.Equal(drive.SizeInt, drive.AvailableSizeInt);
        }

        [Fact]
        public void BurnsAnIsoImageToADisc()
        {
            var drive = Devices(1)[1];
            WriteFile(DriveFolder(drive), "old.txt", "old");
            drive.DetectMedia();
            var project = new ProjectViewP { PathToWriteIso = MakeIso("x.txt", "xray", "sub\\y.txt", "yankee") };

            Assert.True(drive.ISO2Disc(project));

            // Burning an image replaces the disc's contents: old.txt is gone and only the image's
            // files remain.
            Assert.Equal(new[] { "sub\\y.txt", "x.txt" }, ReadFolder(DriveFolder(drive)).Keys);
            var opened = new ProjectViewP { PathToWriteIso = project.PathToWriteIso };
            Assert.Equal(new[] { "sub", "x.txt" }, opened.Items.Select(i => i.Name).OrderBy(n => n));
        }

        [Fact]
        public void CopiesADiscToAnIsoFile()
        {
            var drive = Devices(1)[1];
            WriteFile(DriveFolder(drive), "a.txt", "alpha");
            WriteFile(DriveFolder(drive), "sub/b.txt", "bravo");
            var project = new ProjectViewP { PathToCreateIso = Path.Combine(NewFolder(), "copy.iso") };

            Assert.True(drive.Disc2ISO(project));

            // The folder and the image must map the same paths to the same sizes.
            Assert.Equal(ReadFolder(DriveFolder(drive)), ReadIso(project.PathToCreateIso));
            var opened = new ProjectViewP { PathToWriteIso = project.PathToCreateIso };
            Assert.Equal(new[] { "a.txt", "sub" }, opened.Items.Select(i => i.Name).OrderBy(n => n));
        }

        [Fact]
        public void CopiesADiscToAnotherDisc()
        {
            var devices = Devices(2);
            WriteFile(DriveFolder(devices[1]), "a.txt", "alpha");
            WriteFile(DriveFolder(devices[1]), "sub/b.txt", "bravo");

            Assert.True(devices[1].Copy(new ProjectViewP { DeviceForImport = devices[2] }));

            Assert.Null(devices[1].LastException);
            Assert.Equal(ReadFolder(DriveFolder(devices[1])), ReadFolder(DriveFolder(devices[2])));

            // A failure that is not IMAPI's is reported too, not thrown out of the worker thread.
            Assert.False(devices[1].Copy(new ProjectViewP()));
            Assert.IsType<NullReferenceException>(devices[1].LastException);
        }

        [Fact]
        public void ACancelledOrEmptyWriteReportsWhy()
        {
            var drive = Devices(1)[1];
            drive.Cancel();
            Assert.False(drive.Write(Project(NewFolder())));
            Assert.Equal(Convector.GetExceptionCanceled(), Convector.Exception2String(drive.LastException));
            // Cancelling before the write leaves the disc untouched.
            Assert.Empty(Directory.GetFileSystemEntries(DriveFolder(drive)));

            Assert.False(drive.Write(new ProjectViewP()));
            Assert.Equal("The project is empty.", Convector.Exception2String(drive.LastException));
        }
    }
}
