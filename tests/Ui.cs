/*
 * Runs every test body on one background STA thread that pumps WinForms messages. That thread is
 * started once by the static constructor, and a test's exception is rethrown on the xUnit thread.
 * Helpers find controls in the control tree by type and text and click them. Modal dialogs and
 * boxes are answered by 50 ms WinForms timers that must be set up before the click opening them,
 * since the modal's own message loop keeps ticking them. After each test, Run disposes those
 * timers and all open forms. Data writes an XML data file, points XpoDefault.DataLayer at it and
 * empties the singleton stores, and WatchingDataLayer records wait form texts on each read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using DevExpress.Xpo;
using K3Daten;
using K3Daten.Data;

namespace K3Dashboard.Tests
{
    /// <summary>Runs each test on one WinForms thread and drives the controls as a person would.</summary>
    static class Ui
    {
        /// <summary>
        /// A control whose handle lives on the UI thread, so that Invoke on it runs a delegate on
        /// that thread.
        /// </summary>
        static readonly Control marshal;
        /// <summary>
        /// Timers started by Answer and OnModal, kept so that Run can dispose them after each test.
        /// </summary>
        static readonly List<System.Windows.Forms.Timer> timers = new List<System.Windows.Forms.Timer>();

        /// <summary>
        /// The handle is created before ready.Set, and the caller waits on ready, so marshal is
        /// neither null nor handleless when Invoke first runs. Application.Run without a form keeps
        /// pumping messages for the rest of the process, and IsBackground lets the process end.
        /// </summary>
        static Ui()
        {
            Control created = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                created = new Control();
                created.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            // WinForms and its dialogs need a single-threaded apartment, which must be set before
            // Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            marshal = created;
        }

        /// <summary>
        /// Invoke blocks until the test finishes. Catching inside keeps the cleanup on the UI
        /// thread, and ExceptionDispatchInfo rethrows the failure with its original stack trace.
        /// </summary>
        public static void Run(Action test)
        {
            Exception failure = null;
            marshal.Invoke((Action)(() =>
            {
                // The culture is saved and restored in finally, because a test may switch it
                // (fr-CH), and that would leak into later tests on the same thread.
                System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                try { test(); }
                catch (Exception e) { failure = e; }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                    timers.ForEach(t => t.Dispose());
                    timers.Clear();
                    // ToList copies the forms first, since disposing a form removes it from
                    // OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        form.Dispose();
                }
            }));
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public static Form Show(Control content)
        {
            Form host = new Form { Width = 1100, Height = 700 };
            content.Dock = DockStyle.Fill;
            host.Controls.Add(content);
            host.Show();
            // DoEvents handles the queued messages of the newly shown form before the test goes
            // on.
            Application.DoEvents();
            return host;
        }

        /// <summary>
        /// Depth-first: each child is yielded before its own descendants, and root itself is never
        /// yielded.
        /// </summary>
        public static IEnumerable<T> All<T>(Control root)
        {
            foreach (Control child in root.Controls)
            {
                if (child is T found)
                    yield return found;
                foreach (T inner in All<T>(child))
                    yield return inner;
            }
        }

        public static Button Button(Control root, string text)
        {
            // Returns null when no button matches, and throws when two buttons share the text.
            return All<Button>(root).SingleOrDefault(b => b.Text == text);
        }

        /// <summary>Brings the button's ribbon page to the front and clicks it.</summary>
        public static void Click(Control root, string text)
        {
            Button button = Button(root, text) ?? throw new InvalidOperationException("no button " + text);
            // Walks up from the button and selects every enclosing TabPage, including nested ones,
            // so that the button sits on the shown page when PerformClick runs.
            for (Control c = button; c != null; c = c.Parent)
                if (c is TabPage page)
                    ((TabControl)page.Parent).SelectedTab = page;
            button.PerformClick();
        }

        /// <summary>Loads a layout file through "Externes Dashboard laden", answering its file dialog.</summary>
        public static void LoadLayout(Control host, string layout, DialogResult answer = DialogResult.OK)
        {
            // The timer must be started before the click, because the dialog blocks inside the
            // click. Setting DialogResult closes the dialog with that answer.
            OnModal<DevExpress.XtraEditors.XtraOpenFileDialog>(dialog => { dialog.FileName = layout; dialog.DialogResult = answer; });
            Click(host, "Externes Dashboard laden");
        }

        /// <summary>Answers the next boxes whose caption is given, in order, from a timer.</summary>
        public static void Answer(string caption, params DialogResult[] answers)
        {
            Queue<DialogResult> queue = new Queue<DialogResult>(answers);
            // A box stays open until its result is handled, so remembering answered boxes keeps
            // one box from taking two answers on consecutive ticks.
            HashSet<Form> answered = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption && f.Visible && f.Modal && !answered.Contains(f));
                // Once the queue is empty the timer keeps ticking harmlessly until Run disposes
                // it, and answers that find no box stay unused.
                if (box == null || queue.Count == 0)
                    return;
                answered.Add(box);
                box.DialogResult = queue.Dequeue();
            };
            timers.Add(timer);
            timer.Start();
        }

        /// <summary>Acts on the next modal form of type T from a timer.</summary>
        public static void OnModal<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Only visible forms count, so a dialog that exists but is not yet shown is
                // skipped until a later tick.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                // Stopping before act makes the action run once, even if act shows or closes
                // forms.
                timer.Stop();
                act(form);
            };
            timers.Add(timer);
            timer.Start();
        }

        /// <summary>The rows the viewer shows for a data source.</summary>
        public static IList Rows(Control root, string sourceName)
        {
            // Single throws unless exactly one grid has the source's name, and the grid's
            // DataSource is handed back as the list itself.
            return (IList)All<DataGridView>(root).Single(g => g.Name == sourceName).DataSource;
        }
    }

    /// <summary>Writes a data file, points XPO at it and empties the program's stores.</summary>
    static class Data
    {
        /// <summary>
        /// Both data.xml and layout.xml live here and are overwritten on each call.
        /// </summary>
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "k3dashboard-tests");

        /// <summary>
        /// The file is saved before the layer reads it. Clearing the stores, the cache and the
        /// first-date flag keeps one test's state out of the next, and the returned layer lets a
        /// test open its own UnitOfWork.
        /// </summary>
        public static WatchingDataLayer Use(params XElement[] rows)
        {
            Directory.CreateDirectory(Dir);
            string file = Path.Combine(Dir, "data.xml");
            new XElement("Data", rows).Save(file);
            WatchingDataLayer layer = new WatchingDataLayer(file);
            XpoDefault.DataLayer = layer;
            centralTempDataStore.Instance().dataToDisplayFromSurveys.Clear();
            centralTempDataStore.Instance().dataToDisplayFromParticipantsSurveys.Clear();
            centralTempDataStore.Instance().AnwesenheitsList.Clear();
            CashLoaders.Instance().cashWrapperList.Clear();
            MITETOR.classes.publicProperties.Instance().PropertiesClass.zeigeNurKursleiterDesErstenKursTerminsImWeb = false;
            return layer;
        }

        public static XElement Row(string className, object values)
        {
            // Each public property of the anonymous object becomes an attribute of an element
            // named after the class. Values must not be null, since XAttribute rejects a null
            // value.
            return new XElement(className, values.GetType().GetProperties().Select(p => new XAttribute(p.Name, p.GetValue(values))));
        }

        public static string Layout(params string[] sourceNames)
        {
            Directory.CreateDirectory(Dir);
            string file = Path.Combine(Dir, "layout.xml");
            // Title "Test" is what the external layout test expects, and each name becomes one
            // DataSource element.
            new XElement("Dashboard", new XAttribute("Title", "Test"), sourceNames.Select(n => new XElement("DataSource", new XAttribute("Name", n)))).Save(file);
            return file;
        }

        public static string Survey(params CustomDataExtensions[] fields)
        {
            StringWriter text = new StringWriter();
            SurveyContent content = new SurveyContent();
            foreach (CustomDataExtensions field in fields)
                content.CustomerSurveyData.Add(field);
            // The XML text is returned as a string, so that Row can store it as an attribute
            // value.
            new XmlSerializer(typeof(SurveyContent)).Serialize(text, content);
            return text.ToString();
        }

        /// <summary>The courses, and two rows of each table that the data sources read as they are, participants of course A.</summary>
        public static XElement[] Tables()
        {
            // Ids 1 and 2 give two rows of each table, which is the count the source 6 tests
            // expect. The participants are "p-1" and "p-2" of course A.
            return Courses().Concat(new[] { 1, 2 }.SelectMany(id => new[]
            {
                Row("ModificationInfo", new { ID = id }),
                Row("tblTarifeTeilnehmer", new { AutoIDNMTeilnehmerTarife = id }),
                Row("tblOrders", new { Id = id }),
                Row("tblNMKurseTeilnehmer", new { AutoIDNMKursTeilnehmer = id, Kurs = CourseA, ParticipantGuid = "p-" + id }),
                Row("Projects", new { ProjectID = id }),
                Row("ProjectsTimeSpendings", new { TimeID = id }),
                Row("ProjectBaseTemplate", new { BaseID = id }),
            })).ToArray();
        }

        public static readonly Guid CourseA = Guid.Parse("11111111-1111-1111-1111-111111111111");
        public static readonly Guid CourseB = Guid.Parse("22222222-2222-2222-2222-222222222222");

        /// <summary>Two courses: A started a month ago (leaders A1, A2 on its first date, B on the next), B three years ago.</summary>
        public static XElement[] Courses()
        {
            // The time is read once, so that A1 and A2 get the very same Termin, their course's
            // first date, and B falls a week before now.
            DateTime now = DateTime.Now;
            return new[]
            {
                Row("tblKursPool", new { KursID = 1, CourseCategory = "Sprachen", CourseGroupingDetail = "Englisch", Kursgruppe = "Abend" }),
                Row("tblKursTimelineMainEntry", new { GuidKursID = CourseA, DisplayedKursName = "Englisch", Kursnummer = "E-1", KursIDReftblKursPool = 1, StartTime = now.AddMonths(-1), EndTime = now.AddDays(-1) }),
                Row("tblKursTimelineMainEntry", new { GuidKursID = CourseB, DisplayedKursName = "Excel", Kursnummer = "I-2", KursIDReftblKursPool = 1, StartTime = now.AddYears(-3), EndTime = now.AddYears(-3) }),
                Row("tblKursTermineKursleiter", new { Kurs = CourseA, Termin = now.AddDays(-7), KursleiterName = "B" }),
                Row("tblKursTermineKursleiter", new { Kurs = CourseA, Termin = now.AddMonths(-1), KursleiterName = "A1" }),
                Row("tblKursTermineKursleiter", new { Kurs = CourseA, Termin = now.AddMonths(-1), KursleiterName = "A2" }),
            };
        }
    }

    /// <summary>Notes the wait form's text each time a session reads the data file.</summary>
    class WatchingDataLayer : XmlDataLayer
    {
        public WatchingDataLayer(string fileName) : base(fileName) { }

        public List<string> WaitFormTexts { get; } = new List<string>();

        /// <summary>
        /// Label texts of every visible WaitForm1 are noted before each read, so that a test can
        /// see what the wait form showed while data was loading.
        /// </summary>
        public override XDocument ReadDocument()
        {
            foreach (KursOrganizer.WaitForm1 waitForm in Application.OpenForms.OfType<KursOrganizer.WaitForm1>().Where(f => f.Visible))
                WaitFormTexts.AddRange(Ui.All<Label>(waitForm).Select(l => l.Text));
            return base.ReadDocument();
        }
    }
}
