namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    using System;
    
    
    /// <summary>
    ///イベント処理メソッドのためのプレゼンテーション
    ///</summary>
    public delegate void CommandFinishedEventHandler(object sender, System.EventArgs e);
}
