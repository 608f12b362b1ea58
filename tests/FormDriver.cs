using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace GPRSControl.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: their handlers and fields are private, so they
    /// are reached by reflection. Message boxes are modal; Run closes them from a timer and
    /// gives their texts.
    /// </summary>
    static class FormDriver
    {
        public const string DevicePort = "/dev/ttyUSB0";
        public const string DeadPort = "/dev/ttyUSB9";

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// The INI file beside the exe, as MainForm names it.
        /// </summary>
        public static string IniPath
        {
            get { return Path.Combine(Application.StartupPath, "GprsControl.ini"); }
        }

        public static MainForm OpenMainForm()
        {
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Members).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type[] types = Array.ConvertAll(args, arg => arg.GetType());
            MethodInfo info = target.GetType().GetMethod(method, Members, null, types, null);
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        public static string Text(object form, string control)
        {
            return Get<Control>(form, control).Text;
        }

        public static bool Checked(object form, string checkBox)
        {
            return Get<CheckBox>(form, checkBox).Checked;
        }

        public static void SelectPort(MainForm form, string port)
        {
            Get<ComboBox>(form, "cmbPort").Text = port;
            Get<ComboBox>(form, "cmbSpeed").SelectedItem = "9600";
        }

        /// <summary>
        /// Runs action and gives the texts of the message boxes it showed, each closed as it
        /// opened.
        /// </summary>
        public static List<string> Run(Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add(Get<string>(open, "msgbox_text"));
                        open.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }
    }

    /// <summary>
    /// A main window, made as Program makes it, set to the stand-in module's port; closed with
    /// the windows it opened.
    /// </summary>
    public abstract class DeviceFixture
    {
        protected MainForm m_Form;

        [SetUp]
        public void Open()
        {
            m_Form = FormDriver.OpenMainForm();
            FormDriver.SelectPort(m_Form, FormDriver.DevicePort);
        }

        [TearDown]
        public void Close()
        {
            foreach (Form owned in m_Form.OwnedForms)
            {
                owned.Close();
            }
            m_Form.Close();
            m_Form.Dispose();
        }

        protected string Status
        {
            get { return FormDriver.Get<StatusStrip>(m_Form, "statMain").Items["lblMainStatus"].Text; }
        }
    }
}
