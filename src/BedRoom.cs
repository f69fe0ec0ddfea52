/// <summary>
/// Flags of the bedroom's objects; those that tell of something closed or present start true.
/// </summary>
public class BedRoom
{
    public bool isVatChungAppear, isClockClick, isCabinetClick, isSapCabinetClick, isDoorClick, isHienThiVatChungDialog;
    public bool isLampClick, isLampHadLight, isKetSatClicked;
    public bool isClockClose = true, isRightCabinetClose = true, isSapCabinetAppear = true, isDoorClose = true, isKetSatClose = true;
}
