// スタンドイン: SolidWorks.Interop.swconst の列挙体(プロジェクトが使う値のみ)
namespace SolidWorks.Interop.swconst
{
    /// <summary>
    /// Declares only the SolidWorks constant values the project uses.
    /// </summary>
    public enum swDocumentTypes_e
    {
        swDocNONE = 0,
        swDocPART = 1,
        swDocASSEMBLY = 2,
        swDocDRAWING = 3
    }

    public enum swSaveAsOptions_e
    {
        swSaveAsOptions_Silent = 1
    }

    public enum swSaveAsVersion_e
    {
        swSaveAsCurrentVersion = 0
    }

    public enum swFileLoadError_e
    {
        swFileNotFoundError = 2
    }

    public enum swInConfigurationOpts_e
    {
        swThisConfiguration = 1,
        swAllConfiguration = 2
    }

    public enum swCommandItemType_e
    {
        swMenuItem = 1,
        swToolbarItem = 2
    }
}
