// スタンドイン: SolidWorks.Interop.sldworks の型(プロジェクトが呼ぶメンバーのみ)。
// 実物と同じく、相互にキャストされる型はインターフェースで、ドキュメント等の実体(Document.cs 他)が実装する。
// 各ツールが使うメンバーは partial で各ファイルに追加する。
namespace SolidWorks.Interop.sldworks
{
    /// <summary>
    /// Declares the SolidWorks interface members and event delegates the project calls; the
    /// document classes implement these interfaces, and other files add members to the same partial
    /// interfaces.
    /// </summary>
    public delegate int DSldWorksEvents_ActiveModelDocChangeNotifyEventHandler();
    public delegate int DPartDocEvents_DestroyNotifyEventHandler();
    public delegate int DPartDocEvents_NewSelectionNotifyEventHandler();
    public delegate int DAssemblyDocEvents_DestroyNotifyEventHandler();
    public delegate int DAssemblyDocEvents_NewSelectionNotifyEventHandler();
    public delegate int DDrawingDocEvents_DestroyNotifyEventHandler();
    public delegate int DDrawingDocEvents_NewSelectionNotifyEventHandler();

    public partial interface ModelDoc2
    {
        string GetPathName();
        string GetTitle();
        int GetType();
        bool GetSaveFlag();
        bool Save3(int Options, ref int Errors, ref int Warnings);
        bool EditRebuild3();
        bool ForceRebuild3(bool TopOnly);
        void GraphicsRedraw2();
        ModelDocExtension Extension { get; }
        SelectionMgr SelectionManager { get; }
        void ClearSelection2(bool All);
        object FirstFeature();
        object GetConfigurationNames();
        object GetConfigurationByName(string Name);
        object GetActiveConfiguration();
        bool ShowConfiguration2(string ConfigurationName);
    }

    public partial interface PartDoc
    {
        event DPartDocEvents_DestroyNotifyEventHandler DestroyNotify;
        event DPartDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;
        object FeatureByName(string Name);
    }

    public partial interface AssemblyDoc
    {
        event DAssemblyDocEvents_DestroyNotifyEventHandler DestroyNotify;
        event DAssemblyDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;
    }

    public partial interface DrawingDoc
    {
        event DDrawingDocEvents_DestroyNotifyEventHandler DestroyNotify;
        event DDrawingDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;
    }

    public partial interface ModelDocExtension
    {
        bool SaveAs(string Name, int Version, int Options, object ExportData, ref int Errors, ref int Warnings);
    }

    public partial interface SelectionMgr
    {
        int GetSelectedObjectCount();
        int GetSelectedObjectType3(int Index, int Mark);
        object GetSelectedObject6(int Index, int Mark);
        bool AddSelectionListObject(object Object, object Data);
    }

    public partial interface IFeature
    {
        string Name { get; set; }
        string GetTypeName2();
        object GetNextFeature();
        int GetID();
    }

    public partial interface Feature : IFeature
    {
    }

    public partial interface Configuration
    {
        string Name { get; set; }
        Configuration GetParent();
    }

    /// <summary>
    /// PropertyManagerページ(このスタンドインではフォームを通常ウィンドウで表示するため作られない)
    /// </summary>
    public partial interface PropertyManagerPage2
    {
        void Close(bool Okay);
    }
}
