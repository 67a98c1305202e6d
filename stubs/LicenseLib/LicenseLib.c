/*
 * Stand-in for the vendor's licence library LicenseLib.dll, which is not part of this
 * project. Built into bin/libLicenseLib.so, where Mono finds it for [DllImport("LicenseLib.dll")].
 * It always refuses: CheckLicenseWiz returns a negative value, so Program.Main ends at the
 * licence check as it does with no licence, and GetLicense returns 0 and leaves the licence
 * empty. Nothing here may let a start pass the check.
 */
#include <stdint.h>

/* Program.TLicense (Program.cs): three int32 followed by five 32-byte arrays. */
typedef struct {
    int32_t lcnStartDate;
    int32_t lcnLastDate;
    int32_t lcnStatus;
    uint8_t lcnProdID[32];
    uint8_t lcnLicense[32];
    uint8_t lcnMCCode[32];
    uint8_t lcnPassCode[32];
    uint8_t lcnUSBSerial[32];
} TLicense;

int CheckLicenseWiz(void)
{
    return -1;
}

int GetLicense(TLicense *lic)
{
    (void)lic;
    return 0;
}
