using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppShell;
using DataAccess;
using EasyAccounting.Evidence;
using EasyAccounting.Factor;
using EasyAccounting.Financial;
using EasyAccounting.Framework;
using EasyAccounting.Products;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using Xunit;

// The windows of one test are found through Application.OpenForms, which all tests share: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EasyAccounting.Tests
{
    /// <summary>
    /// The program begun behind the licence, as DESIGN says, on a database made from data/schema.sql:
    /// the login with the seeded administrator, the display settings (the first step of InitValues)
    /// and the main window. Each message box that opens is closed and its text kept in Messages.
    /// A screen test derives from it and opens its screen as MainForm's handler does.
    /// </summary>
    public abstract class ProgramSession : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        protected readonly List<string> Messages = new List<string>();
        protected readonly MainForm Main;
        /// <summary>Set, a message box is answered with its first button (Yes, or OK); else it is closed (No).</summary>
        protected bool AnswerYes;
        private readonly OleDbConnection savedConnection = DataHelper.MainConnection;
        private readonly string savedDirectory;
        private readonly DisplayInfo savedDisplay = Utils.DisplayData;
        private readonly User savedUser = User.CurrentUser;
        private readonly Timer boxCloser = new Timer { Interval = 100 };

        protected ProgramSession()
        {
            _ = Launcher.Program.License;
            AppSetup.InitializeSettings();
            savedDirectory = AppSetup.ExecutableDirectory;
            DataHelper.MainConnection = TestDatabase.Create(Folder);
            AppSetup.ExecutableDirectory = Folder;
            User.CurrentUser = new User();
            boxCloser.Tick += (s, e) =>
            {
                foreach (MessageBoxFa box in Application.OpenForms.OfType<MessageBoxFa>().ToList())
                {
                    Messages.Add(box.Controls.OfType<Label>().Single().Text);
                    if (AnswerYes)
                        box.AcceptButton.PerformClick();
                    else
                        box.Close();
                }
            };
            boxCloser.Start();

            using (LoginForm login = new LoginForm())
            {
                login.Show();
                TextBox[] boxes = login.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "admin";
                boxes[1].Text = "admin";
                login.AcceptButton.PerformClick();
            }
            // ReadDisplayInfo fills the program's display settings in place: a fresh one, so that the saved one is restored untouched.
            Utils.DisplayData = new DisplayInfo();
            Utils.ReadDisplayInfo();
            Main = new MainForm();
            Launcher.Program.MainForm = Main;
            Main.Show();
            // A new database warns that no backup was made: the session begins after it.
            Messages.Clear();
        }

        /// <summary>A field of a screen, as the screen's own code reads it.</summary>
        protected static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>Runs a handler or step of a screen, as the screen's own code calls it.</summary>
        protected static object Call(object form, string name, params object[] args)
        {
            return form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        /// <summary>Runs answer on each form of type T that opens (a dialog waits for it) until the session ends.</summary>
        protected void WhenShown<T>(Action<T> answer) where T : Form
        {
            var seen = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (T form in Application.OpenForms.OfType<T>().Where(f => f.Visible && seen.Add(f)).ToList())
                    answer(form);
            };
            timer.Start();
            Disposed += timer.Dispose;
        }

        /// <summary>Adds rows to a list of the main window's menus (persons, banks, kinds, ...) as a user types them in its boxes ('|' between boxes).</summary>
        protected void AddRows(Form list, params string[] values)
        {
            Open(list);
            foreach (string value in values)
            {
                string[] cells = value.Split('|');
                for (int i = 0; i < cells.Length; i++)
                    Field<TextBox[]>(list, "boxes")[i].Text = cells[i];
                Press(list, "جدید");
            }
        }

        /// <summary>The financial documents' list of a kind, as MainForm's handlers open it.</summary>
        protected FinancialListForm OpenDocuments(DocTypes type)
        {
            var list = new FinancialListForm(type, 0, "") { MdiParent = Main };
            list.Show();
            return list;
        }

        private Queue<Action<DocAddForm>> documents;

        /// <summary>Answers the next entry form of a financial document that opens (a list's add or edit button).</summary>
        protected void NextDocument(Action<DocAddForm> answer)
        {
            if (documents == null)
            {
                documents = new Queue<Action<DocAddForm>>();
                WhenShown<DocAddForm>(form => documents.Dequeue()(form));
            }
            documents.Enqueue(answer);
        }

        /// <summary>Enters a document through the entry form that the list's add button opens, as a user fills it in, and saves it.</summary>
        protected void Enter(FinancialListForm list, double amount, string person = null, string bank = null, string kind = null, DateTime? date = null, string name = "سند", string link = null)
        {
            NextDocument(form =>
            {
                Field<TextBox>(form, "txtDocName").Text = name;
                Field<EasyDateTime.EasyDateTimePicker>(form, "dateDoc").Value = date ?? DateTime.Today;
                Field<NumericTextBox>(form, "txtAmount").Text = amount.ToString();
                if (link != null)
                    Field<ComboBox>(form, "cmbLink").SelectedItem = link;
                foreach (var (box, choice) in new[] { ("cmbPerson", person), ("cmbBank", bank), ("cmbOwner", kind) })
                    if (choice != null)
                        Field<ComboBox>(form, box).SelectedItem = Field<ComboBox>(form, box).Items.Cast<DBField>().Single(f => f.SubName == choice);
                Field<Button>(form, "btnSave").PerformClick();
            });
            Field<ToolStripButton>(list, "TStripAdd").PerformClick();
        }

        /// <summary>Runs open, answering the first window of type T that it opens (a dialog waits for it).</summary>
        protected static void Answer<T>(Action open, Action<T> answer) where T : Form
        {
            using (var timer = new Timer { Interval = 10 })
            {
                timer.Tick += (s, e) =>
                {
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (form == null)
                        return;
                    timer.Stop();
                    answer(form);
                };
                timer.Start();
                open();
            }
        }

        /// <summary>A screen opened as the main window's handlers open it: a child of the main window.</summary>
        protected T Open<T>(T form) where T : Form
        {
            form.MdiParent = Main;
            form.Show();
            return form;
        }

        /// <summary>Presses the tool strip button of the form that has the text.</summary>
        protected static void Press(Form form, string text)
        {
            form.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(b => b.Text == text).PerformClick();
        }

        /// <summary>
        /// A product entered through the add form that the product list's "جدید" opens; sub and unit
        /// are the places of its sub-group item and its unit in their boxes (0: none).
        /// </summary>
        protected ProductListForm EnterProduct(string title, string code = "", double price = 0, bool stock = false, int sub = 0, int unit = 0)
        {
            ProductListForm list = Open(new ProductListForm());
            Answer<ProductAddForm>(() => Press(list, "جدید"), add =>
            {
                Field<TextBox>(add, "txtTitle").Text = title;
                Field<TextBox>(add, "txtCode").Text = code;
                Field<NumericTextBox>(add, "txtPrice").Text = price.ToString();
                Field<CheckBox>(add, "chkStock").Checked = stock;
                Field<ComboBox>(add, "cmbSub").SelectedIndex = sub;
                Field<ComboBox>(add, "cmbUnit").SelectedIndex = unit;
                ((Button)add.AcceptButton).PerformClick();
            });
            return list;
        }

        /// <summary>
        /// An invoice entered through the add button of its kind's list: the first customer, the date,
        /// a row of the product (its count, the fee given or else its price, the charges in percent)
        /// and the payment given, through the payment dialog. Returns the list.
        /// </summary>
        protected FactorListForm EnterInvoice(DocTypes kind, DateTime date, string product, double count, double? fee = null, double charges = 0, Action<RAddForm> payment = null)
        {
            FactorListForm list = Open(new FactorListForm(kind));
            Answer<SellAddForm>(() => Field<ToolStripButton>(list, "AddButton").PerformClick(), entry =>
            {
                Field<ComboBox>(entry, "VCustomer").SelectedIndex = 0;
                Field<EasyDateTime.EasyDateTimePicker>(entry, "DateControl").Value = date;
                ComboBox items = Field<ComboBox>(entry, "VItems");
                items.SelectedIndex = items.FindStringExact(product);
                Field<NumericTextBox>(entry, "VQ").Text = count.ToString();
                if (fee != null)
                    Field<NumericTextBox>(entry, "VFee").Text = fee.ToString();
                if (charges != 0)
                    Field<NumericTextBox>(entry, "VBias").Text = charges.ToString();
                Field<Button>(entry, "addRowButton").PerformClick();
                if (payment != null)
                    Answer<RAddForm>(() => Field<ToolStripMenuItem>(entry, "bankingAddToolStripMenuItem").PerformClick(), dialog =>
                    {
                        payment(dialog);
                        Field<Button>(dialog, "okButton").PerformClick();
                    });
                Field<Button>(entry, "saveButton").PerformClick();
            });
            return list;
        }

        private event Action Disposed;

        public virtual void Dispose()
        {
            Disposed?.Invoke();
            boxCloser.Dispose();
            Main.Dispose();
            Launcher.Program.MainForm = null;
            DataHelper.MainConnection.Close();
            DataHelper.MainConnection = savedConnection;
            AppSetup.ExecutableDirectory = savedDirectory;
            Utils.DisplayData = savedDisplay;
            User.CurrentUser = savedUser;
            Directory.Delete(Folder, true);
            // A backup goes to the folder named by the program's folder and the company's name.
            if (Directory.Exists(Folder + AppSetup.CompanyName))
                Directory.Delete(Folder + AppSetup.CompanyName, true);
        }
    }
}
