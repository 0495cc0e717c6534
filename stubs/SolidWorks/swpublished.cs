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

// スタンドイン: SolidWorks.Interop.swcommands(プロジェクトは using するだけ。名前空間があるように型を1つ置く)
namespace SolidWorks.Interop.swcommands
{
    public enum swCommands_e
    {
    }
}
