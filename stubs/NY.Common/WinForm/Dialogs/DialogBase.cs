// Stand-in for NY.Common.WinForm.Dialogs.DialogBase (in-house framework): written from its callers.
using System.Windows.Forms;

namespace NY.Common.WinForm.Dialogs
{
    /// <summary>
    /// 对话框基类：回车调用 EnterHandler（HandleEnterKey 为 false 时交给控件），Esc 调用 EscHandler
    /// </summary>
    public class DialogBase : Form
    {
        public DialogBase()
        {
            this.KeyPreview = true;
        }

        protected virtual bool HandleEnterKey
        {
            get { return true; }
        }

        /// <summary>
        /// 回车：默认以 OK 关闭
        /// </summary>
        protected virtual void EnterHandler()
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Esc：默认以 Cancel 关闭
        /// </summary>
        protected virtual void EscHandler()
        {
            this.DialogResult = DialogResult.Cancel;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && HandleEnterKey)
            {
                EnterHandler();
                return true;
            }
            if (keyData == Keys.Escape)
            {
                EscHandler();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
