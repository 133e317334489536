/*
 * Task dialog for title, description, optional start and due dates and a three-level priority.
 * Init fills it from an existing task; on OK the title must be non-blank, and EventOk receives the
 * values with unchecked dates as DateTime.MinValue and the priority as 1 to 3.
 */
using System;
using System.Windows.Forms;
using PersonalTasks.INFO;

namespace PersonalTasks.UI
{
    /// <summary>
    /// 任务对话框：添加根任务、添加子任务、编辑任务
    /// </summary>
    public class UI_EditTask : UI_Dialog
    {
        public delegate void OnOk(string Title, string Des, DateTime StartTime, DateTime DueTime, int PRI);
        public event OnOk EventOk;

        TextBox m_Title = new TextBox();
        TextBox m_Des = new TextBox();
        DateTimePicker m_StartTime = new DateTimePicker();
        DateTimePicker m_DueTime = new DateTimePicker();
        ComboBox m_PRI = new ComboBox();

        public UI_EditTask(string Caption) : base(Caption, 380)
        {
            addField("标题:", m_Title, 22);
            addField("描述:", m_Des, 70);
            // 不勾选的日期为未指定
            m_StartTime.ShowCheckBox = true;
            m_StartTime.Checked = false;
            m_StartTime.Format = DateTimePickerFormat.Short;
            addField("开始时间:", m_StartTime, 22);
            m_DueTime.ShowCheckBox = true;
            m_DueTime.Checked = false;
            m_DueTime.Format = DateTimePickerFormat.Short;
            addField("结束时间:", m_DueTime, 22);
            m_PRI.DropDownStyle = ComboBoxStyle.DropDownList;
            m_PRI.Items.AddRange(new object[] { "急", "普", "微" });
            // Index 1 is the middle entry, so a new task defaults to priority 2.
            m_PRI.SelectedIndex = 1;
            addField("优先级:", m_PRI, 22);
            addButtons("确定", "取消");
        }

        /// <summary>
        /// 以任务的当前值填写对话框
        /// </summary>
        public void Init(INFO_Task Task)
        {
            m_Title.Text = Task.Title;
            m_Des.Text = Task.Des;
            setDate(m_StartTime, Task.lStartTime, Task.StartTime);
            setDate(m_DueTime, Task.lDueTime, Task.DueTime);
            // Priority 1 to 3 maps to index 0 to 2; values outside that range keep the default.
            if (Task.PRI >= 1 && Task.PRI <= 3)
            {
                m_PRI.SelectedIndex = Task.PRI - 1;
            }
        }

        private void setDate(DateTimePicker Picker, long lTime, DateTime Time)
        {
            // A long time of zero or less counts as no date, leaving the picker unchecked.
            if (lTime > 0)
            {
                Picker.Value = Time;
                Picker.Checked = true;
            }
        }

        private DateTime getDate(DateTimePicker Picker)
        {
            // Only the date part is passed on, dropping the time of day.
            return Picker.Checked ? Picker.Value.Date : DateTime.MinValue;
        }

        protected override bool accept()
        {
            if (!required(m_Title, "标题"))
            {
                return false;
            }
            if (EventOk != null)
            {
                // SelectedIndex + 1 turns the list position back into priority 1 to 3.
                EventOk(m_Title.Text, m_Des.Text, getDate(m_StartTime), getDate(m_DueTime), m_PRI.SelectedIndex + 1);
            }
            return true;
        }
    }
}
