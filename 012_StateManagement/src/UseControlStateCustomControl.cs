/*
 * A control that keeps an integer index in control state. OnInit registers it with the page, so
 * the page calls SaveControlState and LoadControlState. The saved value is a two-slot array
 * holding the base state and the index, and loading must unpack that same layout.
 */
using System;
using System.Web;
using System.Web.UI;

namespace StateManagement
{
    public class UseControlStateCustomControl
        : System.Web.UI.Control, System.Web.UI.IPostBackEventHandler
    {
        private Int32 _currentIndex = 0;

        protected override void OnInit(EventArgs e)
        {
            // RegisterRequiresControlStateはOnInitメソッド内で呼ぶ
            Page.RegisterRequiresControlState(this);
            base.OnInit(e);
        }

        protected override object SaveControlState()
        {
            object[] state = new object[2];

            // 基本クラスの SaveControlState メソッド
            state[0] = base.SaveControlState();
            state[1] = _currentIndex;
            return state;
        }

        protected override void LoadControlState(object savedState)
        {
            object[] state = (object[])savedState;

            // 基本クラスの LoadControlState メソッド
            base.LoadControlState(state[0]);
            // This cast assumes slot 1 holds the Int32 written by SaveControlState.
            _currentIndex = (Int32)state[1];
            
        }

        // IPostBackEventHandler interface method
        public void RaisePostBackEvent(String eventArgument)
        {
        }
    }
}
