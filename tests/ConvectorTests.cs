/*
 * Checks Convector's mappings from byte counts to size text, from IMAPI profile and media types to
 * disc families, erasability and 1X speeds, between verification levels, from drive bit masks to
 * letters, and from errors to their texts.
 */
using Sytemex.V1.Base;
using Sytemex.V1.Domain;
using Xunit;

namespace Sytemex.V1.Tests
{
    public class ConvectorTests
    {
        [Fact]
        public void SizesAreShownInTheLargestUnitTheyExceed()
        {
            // The units step by 1024, and a unit is used only above its size: 1024 stays in bytes,
            // 1536/1024 gives 1.50 KB, 2 MB plus one byte rounds to 2.00 MB, and
            // 4700372992/1073741824 ≈ 4.3775 rounds to 4.38 GB.
            Assert.Equal("1024 B", Convector.Size2String(1024));
            Assert.Equal("1.50 KB", Convector.Size2String(1536));
            Assert.Equal("2.00 MB", Convector.Size2String(2 * 1024 * 1024 + 1));
            Assert.Equal("4.38 GB", Convector.Size2String(4700372992L));
            Assert.Equal("0 B", Convector.Size2String(0));
        }

        [Fact]
        public void MediaAndProfilesMapToDiscFamilies()
        {
            Assert.Equal(DiscKind.CD, Convector.ProfileType2DiscKind(IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_DDCD_RECORDABLE));
            Assert.Equal(DiscKind.DVD, Convector.ProfileType2DiscKind(IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_HD_DVD_RAM));
            Assert.Equal(DiscKind.BluRay, Convector.ProfileType2DiscKind(IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_BD_REWRITABLE));
            Assert.Equal(DiscKind.None, Convector.ProfileType2DiscKind(IMAPI_PROFILE_TYPE.IMAPI_PROFILE_TYPE_MO_ERASABLE));
            // The order None < CD < DVD < BluRay is asserted, so any change to the enum's order
            // fails here.
            Assert.True(DiscKind.None < DiscKind.CD && DiscKind.CD < DiscKind.DVD && DiscKind.DVD < DiscKind.BluRay);

            Assert.True(Convector.MediaType2Erasable(IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_BDRE));
            Assert.False(Convector.MediaType2Erasable(IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_DVDPLUSR));
            Assert.Equal(680, Convector.MediaType2SectorPerSecondForX1(IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_HDDVDR));
            // An unknown medium gives 1 rather than 0 sectors per second for 1X.
            Assert.Equal(1, Convector.MediaType2SectorPerSecondForX1(IMAPI_MEDIA_PHYSICAL_TYPE.IMAPI_MEDIA_TYPE_UNKNOWN));
        }

        [Fact]
        public void VerificationLevelsMapBothWays()
        {
            foreach (var kind in new[] { VerificationKind.None, VerificationKind.Quick, VerificationKind.Full })
                Assert.Equal(kind, Convector.VerificationLevel2VerificationKind(Convector.VerificationKind2VerificationLevel(kind)));
            Assert.Equal("Quick verification", new VerificationOption { Type = VerificationKind.Quick }.Name);
        }

        [Fact]
        public void DriveMasksGiveTheHighestLetter()
        {
            // Bit n stands for the letter 'A' + n, and the highest set bit wins: 1 << 4 is E, E
            // with C also set is still E, and bit 26 lies past Z and gives '?'.
            Assert.Equal('A', Convector.DriveMaskToLetter(1));
            Assert.Equal('E', Convector.DriveMaskToLetter(1 << 4));
            Assert.Equal('E', Convector.DriveMaskToLetter((1 << 4) | (1 << 2)));
            Assert.Equal('?', Convector.DriveMaskToLetter(1 << 26));
        }

        [Fact]
        public void DeviceErrorsHaveTheirOwnTexts()
        {
            // Cancelling before the copy makes it fail with the cancelled error, whose text must
            // match that of 0xC0AA0002, E_IMAPI_REQUEST_CANCELLED; E_FAIL, 0x80004005, has no text
            // of its own and gives null.
            var drive = TestSupport.Devices(1)[1];
            drive.Cancel();
            drive.Disc2ISO(new ProjectViewP { PathToCreateIso = System.IO.Path.Combine(TestSupport.NewFolder(), "x.iso") });
            Assert.Equal(Convector.GetExceptionCanceled(), Convector.Exception2String(drive.LastException));
            Assert.Equal(Convector.GetExceptionCanceled(), Convector.ImapiError2String(0xC0AA0002));
            Assert.Null(Convector.ImapiError2String(0x80004005));
        }
    }
}
