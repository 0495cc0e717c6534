using System;

namespace BRIVIMEX.ES.SWAT.VirtualAssyVerify
{
    /// <summary>
    /// コマンド終了時に通知する
    /// </summary>
    public delegate void CommandFinishedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// 確定時に通知する
    /// </summary>
    public delegate void CommitEventHandler(object sender, EventArgs e);

    /// <summary>
    /// 処理終了時に通知する
    /// </summary>
    public delegate void FinishEventHandler(object sender, EventArgs e);
}
