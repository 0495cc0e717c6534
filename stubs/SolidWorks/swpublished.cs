// スタンドイン: SolidWorks.Interop.swpublished(アドインが実装するインターフェース)
namespace SolidWorks.Interop.swpublished
{
    /// <summary>
    /// ホストがアドインを読み込む時に使うインターフェース
    /// </summary>
    public interface SwAddin
    {
        bool ConnectToSW(object ThisSW, int Cookie);
        bool DisconnectFromSW();
    }
}

// スタンドイン: SolidWorks.Interop.swcommands(プロジェクトは using するだけ)
namespace SolidWorks.Interop.swcommands
{
}
