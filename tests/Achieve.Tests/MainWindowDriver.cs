using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Dalriza.Command;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// Drives the main window as the user does: shows it on a document, routes a command, opens a view on a record.
    /// </summary>
    internal static class MainWindowDriver
    {
        /// <summary>The project form on its Risks page, its grid focused.</summary>
        internal static BaseDocumentForm OpenRisks(AchieveMainForm main, ProjectEntity project, out RecordGrid grid)
        {
            Run(main, Commands.ViewGotoProjects);
            BaseDocumentForm form = (BaseDocumentForm)((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(project, false);
            Application.DoEvents();
            grid = null;
            foreach (Control control in All(form))
            {
                ActiproSoftware.UIStudio.TabStrip.TabStrip strip = control as ActiproSoftware.UIStudio.TabStrip.TabStrip;
                for (int i = 0; strip != null && grid == null && i < strip.Pages.Count; i++)
                {
                    strip.SelectedIndex = i;
                    Application.DoEvents();
                    foreach (Control inner in All(strip.Pages[i]))
                        if (inner is RecordGrid && inner.Name == "mRisksGrid")
                            grid = (RecordGrid)inner;
                }
            }
            Activate(form);
            grid.Focus();
            Application.DoEvents();
            return form;
        }

        internal static AchieveMainForm Show(DocumentModel model)
        {
            AchieveMainForm main = new AchieveMainForm(model);
            main.Show();
            return main;
        }

        /// <summary>Tools > Outlook Synchronization: Sync, then Close.</summary>
        internal static void OutlookSync(AchieveMainForm main)
        {
            WhenShown(open => open is OutlookSyncForm, open =>
            {
                ((IButtonControl)open.AcceptButton).PerformClick();
                ((IButtonControl)open.CancelButton).PerformClick();
            });
            Run(main, Commands.ToolsOutlookSynchronization);
        }

        internal static void Run(AchieveMainForm main, Commands command, object param = null)
        {
            Assert.True(main.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, param));
            Application.DoEvents();
        }

        /// <summary>Opens the view and makes the row of the record its active, selected row.</summary>
        internal static ChildViewBase OpenOn(AchieveMainForm main, Commands gotoCommand, DocumentViewContainerId id, object recordId)
        {
            Run(main, gotoCommand);
            ViewContainerForm container = main.FindViewContainer((int)id) as ViewContainerForm;
            Assert.NotNull(container);
            ChildViewBase view = container.ChildView;
            if (recordId != null)
            {
                Assert.True(view.SelectById(recordId));
                RecordGrid grid = Find<RecordGrid>(view);
                grid.ActiveRow.Selected = true;
            }
            view.ActivateView();
            return view;
        }

        internal static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>The controls within the parent, at every depth.</summary>
        internal static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                    yield return inner;
            }
        }

        /// <summary>The newest visible open form of the type (an earlier test may have left one open), or null.</summary>
        internal static T Opened<T>() where T : Form
        {
            T found = null;
            foreach (Form open in Application.OpenForms)
                if (open.Visible)
                    found = open as T ?? found;
            return found;
        }

        /// <summary>Opens the menus of the form's own bars and clicks the tool with the key, as the user does.</summary>
        internal static void ClickMenu(Control form, string key)
        {
            ToolStripItem item = FindItem(form, key);
            Assert.NotNull(item);
            Assert.True(item.Enabled, key + " is disabled");
            item.PerformClick();
            Application.DoEvents();
        }

        internal static ToolStripItem FindItem(Control parent, string key)
        {
            foreach (Control control in parent.Controls)
            {
                ToolStrip strip = control as ToolStrip;
                ToolStripItem found = strip != null ? FindItem(strip.Items, key) : FindItem(control, key);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal static ToolStripItem FindItem(ToolStripItemCollection items, string key)
        {
            foreach (ToolStripItem item in items)
            {
                ToolBase tool = item.Tag as ToolBase;
                if (tool != null && tool.Key == key && !(item is ToolStripDropDownItem && ((ToolStripDropDownItem)item).HasDropDownItems))
                    return item;
                ToolStripDropDownItem menu = item as ToolStripDropDownItem;
                if (menu != null)
                {
                    menu.ShowDropDown();
                    ToolStripItem found = FindItem(menu.DropDownItems, key);
                    menu.HideDropDown();
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Sends a key combination with SendKeys, then lets go of its modifier keys: Mono's SendKeys
        /// leaves Ctrl, Shift and Alt down in its keyboard state, so the keys a later test types would
        /// arrive as shortcuts (a typed "w" as Ctrl+W, which closes the form).
        /// </summary>
        internal static void SendShortcut(string keys)
        {
            SendKeys.SendWait(keys);
            Application.DoEvents();
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            object keyboard = x11 == null ? null : x11.GetField("Keyboard", flags).GetValue(null);
            if (keyboard == null)
                return;
            byte[] state = (byte[])keyboard.GetType().GetField("key_state_table", flags).GetValue(keyboard);
            foreach (Keys key in new Keys[] { Keys.ControlKey, Keys.LControlKey, Keys.RControlKey, Keys.ShiftKey, Keys.LShiftKey, Keys.RShiftKey, Keys.Menu, Keys.LMenu, Keys.RMenu })
                state[(int)key] = 0;
        }

        /// <summary>A new document of the running program (its application made first if none is).</summary>
        internal static DocumentModel NewDocument()
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            return new DocumentModel();
        }

        internal static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Answers the first visible dialog of the type with the given handler.</summary>
        internal static void Answer<T>(Action<T> handler) where T : Form
        {
            EventHandler answer = null;
            answer = delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    T dialog = form as T;
                    if (dialog != null && dialog.Visible)
                    {
                        Application.Idle -= answer;
                        handler(dialog);
                        return;
                    }
                }
            };
            Application.Idle += answer;
        }

        internal static void WhenShown(Func<Form, bool> match, Action<Form> action)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Visible && match(open))
                    {
                        timer.Stop();
                        timer.Dispose();
                        action(open);
                        return;
                    }
                }
            };
            timer.Start();
        }

        [DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11")]
        private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

        [DllImport("libX11")]
        private static extern int XCloseDisplay(IntPtr display);

        // Xvfb runs no window manager, so the test gives the form the input focus as a window
        // manager gives it to the window the user activates.
        internal static void Activate(Form form)
        {
            form.Activate();
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            XSetInputFocus(display, form.Handle, 1, IntPtr.Zero);
            XCloseDisplay(display);
            Application.DoEvents();
        }

        /// <summary>The item of the tool with the key on the form's bars (a menu or a button of a bar, not a menu's item).</summary>
        internal static ToolStripItem FindTool(Control parent, string key)
        {
            foreach (Control control in parent.Controls)
            {
                ToolStrip strip = control as ToolStrip;
                if (strip != null)
                {
                    foreach (ToolStripItem item in strip.Items)
                    {
                        ToolBase tool = item.Tag as ToolBase;
                        if (tool != null && tool.Key == key)
                            return item;
                    }
                }
                ToolStripItem found = FindTool(control, key);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal static void Drag(WeekViewControl week, System.Drawing.Point from, System.Drawing.Point to)
        {
            Mouse(week, "OnMouseDown", MouseButtons.Left, 1, from);
            Mouse(week, "OnMouseMove", MouseButtons.Left, 0, new System.Drawing.Point(from.X, (from.Y + to.Y) / 2));
            Mouse(week, "OnMouseMove", MouseButtons.Left, 0, to);
            Mouse(week, "OnMouseUp", MouseButtons.Left, 1, to);
        }

        internal static void Mouse(Control control, string method, MouseButtons button, int clicks, System.Drawing.Point point)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(button, clicks, point.X, point.Y, 0) });
        }
    }
}
