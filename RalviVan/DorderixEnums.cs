namespace RalviVan
{
    public enum DorderixMessageBoxButtons
    {
        OK,
        OKCancel,
        YesNo,
        RetryCancel,
        CoverRetainSkip,
        CoverCombineSkip,
        CoverCombineSkipCheckBox,
        CoverRetainSkipCheckBox,
        RetrySkipCancelCheckBox,
        YesNoCheckBox
    }

    public enum DorderixDialogResult
    {
        OK,
        Cancel,
        Yes,
        No,
        Cover,
        Retain,
        Combine
    }

    /// <summary>
    /// Raised by SAScoll with the slider's new value.
    /// </summary>
    public delegate void SASValueChangeDelegate(object sender, int value);
}
