/*
 * Yes/no dialog showing one question label; choosing yes raises EventYes with whatever object
 * Parameter holds, while no only closes the dialog through its Cancel result.
 */
using System.Windows.Forms;

namespace PersonalTasks.UI
{
    /// <summary>
    /// 确认对话框
    /// </summary>
    public class UI_Confirm : UI_Dialog
    {
        public delegate void OnYes(object EventParameter);
        public event OnYes EventYes;

        /// <summary>
        /// Handed back unchanged to EventYes; null unless set.
        /// </summary>
        object m_Parameter;

        /// <summary>
        /// 确认时随EventYes传出的参数
        /// </summary>
        public object Parameter
        {
            get { return m_Parameter; }
            set { m_Parameter = value; }
        }

        public UI_Confirm(string text) : base("确认", 320)
        {
            Label Question = new Label();
            Question.Text = text;
            addField(null, Question, 40);
            addButtons("是", "否");
        }

        protected override bool accept()
        {
            if (EventYes != null)
            {
                EventYes(m_Parameter);
            }
            return true;
        }
    }
}
