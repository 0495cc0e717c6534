/*
 * Declares event delegate types that share the usual sender-and-EventArgs signature, which the
 * command and its forms use.
 */
using System;

namespace BRIVIMEX.ES.SWAT.DimensionInsert
{
    public delegate void CommandFinishedEventHandler(object sender, EventArgs e);
    public delegate void CommitEventHandler(object sender, EventArgs e);
    public delegate void FinishEventHandler(object sender, EventArgs e);
}
