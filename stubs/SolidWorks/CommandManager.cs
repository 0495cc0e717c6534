// スタンドイン: コマンドマネージャ。アドインが登録したコマンド(名前、コールバック名、有効判定名)を持つ。
using System.Collections.Generic;
using System.Linq;

namespace SolidWorks.Interop.sldworks
{
    public class CommandManager
    {
        private readonly List<CommandGroup> groups = new List<CommandGroup>();

        public CommandGroup CreateCommandGroup2(int UserID, string Title, string ToolTip, string Hint, int Position, bool IgnorePreviousVersion, ref int Errors)
        {
            // Title, ToolTip, Hint, Position and IgnorePreviousVersion are ignored, and Errors
            // keeps the value passed in; in SOLIDWORKS they build the group's menu and toolbar,
            // and Errors receives the creation result.
            CommandGroup group = new CommandGroup(UserID);
            groups.Add(group);
            return group;
        }

        public bool RemoveCommandGroup(int UserID)
        {
            return groups.RemoveAll(g => g.UserID == UserID) > 0;
        }

        internal IEnumerable<CommandItem> Items
        {
            get { return groups.SelectMany(g => g.Items); }
        }

        internal CommandItem Find(string name)
        {
            return Items.FirstOrDefault(i => i.Name == name);
        }
    }

    public class CommandGroup
    {
        internal readonly int UserID;
        internal readonly List<CommandItem> Items = new List<CommandItem>();

        internal CommandGroup(int userID)
        {
            UserID = userID;
        }

        public bool HasToolbar { get; set; }
        public bool HasMenu { get; set; }

        public int AddCommandItem2(string Name, int Position, string HintString, string ToolTip, int ImageListIndex, string CallbackFunction, string EnableMethod, int UserID, int MenuTBOption)
        {
            Items.Add(new CommandItem { Name = Name, CallbackFunction = CallbackFunction, EnableMethod = EnableMethod });
            return Items.Count - 1;
        }

        public bool Activate()
        {
            return true;
        }
    }

    internal class CommandItem
    {
        internal string Name;
        internal string CallbackFunction;
        internal string EnableMethod;
    }
}
