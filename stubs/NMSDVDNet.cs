// Stand-in for the disc-burning SDK NuMediaSoft.NMSDVDNet, which no package registry serves:
// only the media types that BurnerTypes names.
namespace NuMediaSoft.NMSDVDNet
{
    public interface IDiscInfo
    {
        public enum eMediaType
        {
            eMediaTypeNoDisc,
            eMediaTypeCDROM,
            eMediaTypeCDR,
            eMediaTypeCDRW,
            eMediaTypeDVDROM,
            eMediaTypeDVDRAM,
            eMediaTypeDVDR,
            eMediaTypeDVDRW,
            eMediaTypeDVDRDL,
            eMediaTypeDVDPRW,
            eMediaTypeDVDPR,
            eMediaTypeDVDPRDL,
            eMediaTypeBDR,
            eMediaTypeBDRE,
            eMediaTypeBDROM
        }
    }
}
