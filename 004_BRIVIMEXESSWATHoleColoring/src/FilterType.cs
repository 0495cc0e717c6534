namespace BRIVIMEX.ES.SWAT.HoleColoring
{
    /// <summary>
    /// ルールの穴の種類(TTYPE の id。clsHoleTypeInfo.HoleKinds_e と同じ値)
    /// </summary>
    public enum FilterType
    {
        StandardHoleWizard = 1, // カウンターボア
        Undefine = 2,           // 単純穴
    }
}
