/*
 * Tests the Excel-to-vCard export by running the program's entry point on its own STA thread and
 * driving the ExportForm it opens. Controls are read and set on the UI thread through On, and
 * buttons are clicked asynchronously through Click. Wait polls a condition, accepting every other
 * form that opens and recording its message-box text in shown. A handler added in Start copies
 * each message-line text into lines. Export and Finish together run one export and wait for its
 * worker thread before the test checks the output folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ExcelToVCardConvertor;
using Xunit;

/// <summary>
/// Starts the program through its own entry point, as the README does, and works the Export Form
/// from outside, closing each message box that it shows and keeping its text.
/// </summary>
public class ExportFormTests : IDisposable
{
    /// <summary>
    /// Made absolute so it can be compared directly with Program.ExcelFileName after Start.
    /// </summary>
    readonly string workbook = Path.GetFullPath("contacts.xlsx");
    /// <summary>
    /// A random folder under the temp directory, created by the constructor and deleted with its
    /// contents by Dispose, so each test starts with an empty output folder.
    /// </summary>
    readonly string output = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    /// <summary>
    /// Filled by Wait in the order boxes are found; closed keeps every form already accepted, so a
    /// box that is still closing is not counted twice.
    /// </summary>
    readonly List<string> shown = new List<string>();
    readonly List<string> lines = new List<string>();
    readonly List<Form> closed = new List<Form>();
    ExportForm form;
    Thread ui;

    public ExportFormTests()
    {
        Directory.CreateDirectory(output);
    }

    [Fact]
    public void StartOpensTheFormWithTheWorkbookAndMapping()
    {
        // The arguments after the workbook are Excel=VCard pairs, and the asserts show they become
        // lstMapping in the order given.
        Start(workbook, "Name=FullName", "E-mail=EmailAddress");

        Assert.Equal(workbook, Program.ExcelFileName);
        Assert.Equal(13, Program.TotalRows);
        Assert.Equal(new[] { "Name", "E-mail" }, Program.lstMapping.Select(m => m.ExcelColumn));
        Assert.Equal(new[] { "FullName", "EmailAddress" }, Program.lstMapping.Select(m => m.VCardColumn));
        Assert.NotNull(form.Icon);
        Assert.NotNull(Find<Button>("btnExport").Image);
        Assert.NotNull(Find<Button>("btnBrowseOutput").Image);
        Assert.True(Find<CheckBox>("chkHeader").Checked);
        Assert.False(Find<CheckBox>("chkSingle").Checked);
        // Find uses Single, so these three calls only check that each control exists exactly once.
        Find<RichTextBox>("txtOutput");
        Find<ProgressBar>("progressBar1");
        Find<TextBox>("lblMessage");
    }

    [Fact]
    public void BrowseShowsTheChosenFolder()
    {
        Start(workbook);
        FolderBrowserDialog dialog = (FolderBrowserDialog)typeof(ExportForm).GetField("folderBrowserDialog1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        dialog.SelectedPath = output;

        Click("btnBrowseOutput");
        // This passes only after Wait has accepted at least one form and the output box shows the
        // preset path.
        Wait(() => closed.Count > 0 && On(() => Find<RichTextBox>("txtOutput").Text) == output);
    }

    [Fact]
    public void ExportWritesOneCardARowUpToTheTrialLimit()
    {
        // Two mappings from "Name", plus headers that differ only in case, set up the first-match
        // and exact-header rules checked below.
        Start(workbook, "Name=FullName", "Name=JobTitle", "First=FirstName", "Last=LastName", "e-mail=HomeFaxNumber", "E-mail=EmailAddress", "Phone=MobileTelephoneNumber");
        Export(true, false);

        // Ordering by length and then by name puts VCard_10 after VCard_9 rather than after
        // VCard_1.
        Assert.Equal(Enumerable.Range(1, 10).Select(n => "VCard_" + n + ".vcf"), Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(name => name.Length).ThenBy(name => name));
        // lines[0] is the processing text that Export checks, so lines[1] is the first progress
        // line.
        Assert.Equal("1 v-card exported", lines[1]);
        Assert.Equal("10 v-cards exported", lines.Last());
        Assert.Equal(10, On(() => Find<ProgressBar>("progressBar1").Value));
        Assert.Contains("top 10 V-cards will get Exported", shown.Last());

        // The first match wins, headers match exactly, and unmapped columns are left out.
        Assert.Equal(new[] { "BEGIN:VCARD", "VERSION:3.0", "FN:Ann Lee", "TEL;TYPE=CELL:5550001", "EMAIL;TYPE=INTERNET:ann@example.com", "END:VCARD" }, Card("VCard_1.vcf"));
        // Without a full name the display name is "First Last", then First, then Last.
        Assert.Contains("FN:Bob Stone", Card("VCard_2.vcf"));
        Assert.Contains("FN:Cy", Card("VCard_3.vcf"));
        Assert.Contains("FN:Dee", Card("VCard_4.vcf"));
    }

    [Fact]
    public void ExportAllInOneFileHoldsTenRecordsEachTime()
    {
        Start(workbook, "Name=FullName");
        // The second export must not carry the first one's cards.
        for (int run = 0; run < 2; run++)
        {
            Export(true, true);

            string file = Directory.GetFiles(output).Single();
            string[] cards = File.ReadAllLines(file);
            Assert.Matches(@"single_VCF_...\.vcf$", file);
            Assert.Equal(10, cards.Count(line => line == "BEGIN:VCARD"));
            Assert.Equal(10, cards.Count(line => line == "VERSION:3.0"));
            Assert.Contains("FN:Jon Vale", cards);
            Assert.Equal("1 record processed", lines[1]);
            Assert.Equal("10 records processed", lines.Last());
            Assert.Contains("top 10 records will get processed", shown.Last());
            // Deleting the file lets Single in the next run see only that run's file.
            File.Delete(file);
        }
    }

    [Fact]
    public void WithoutHeaderRowTheFirstRowIsACard()
    {
        Start(workbook, "Name=FullName");
        Export(false, false);

        // With no header row, the header itself becomes VCard_0, so the ten cards run from 0 to 9.
        Assert.Contains("FN:Name", Card("VCard_0.vcf"));
        Assert.Contains("FN:Ann Lee", Card("VCard_1.vcf"));
        Assert.True(File.Exists(Path.Combine(output, "VCard_9.vcf")));
        Assert.Equal(10, Directory.GetFiles(output).Length);
    }

    [Fact]
    public void ExportNeedsAWorkbookAndAnOutputLocation()
    {
        // Starting with no arguments leaves ExcelFileName empty, which triggers the first message.
        Start();
        Set("txtOutput", output);
        Click("btnExport");
        WaitFor("Please select Excel sheet.");
        // Closing the form ends its message loop, so the entry point returns and the thread can be
        // joined before Start runs again.
        On(form.Close);
        ui.Join(10000);

        Start(workbook, "Name=FullName");
        Click("btnExport");
        WaitFor("Please select output location");
        Assert.Equal(2, shown.Count);
        Assert.Empty(Directory.GetFiles(output));

        // A missing output folder stops the export and says so, in a box and on the message line, with
        // no trial message, and Excel is still quit and released: the stand-in's objects make each
        // release show its message.
        string missing = Path.Combine(output, "missing");
        foreach (bool single in new[] { false, true })
        {
            int count = shown.Count;
            On(() =>
            {
                Find<RichTextBox>("txtOutput").Text = missing;
                Find<CheckBox>("chkSingle").Checked = single;
            });
            Click("btnExport");
            WaitFor("Unable to export the v-cards.");
            Finish();
            Assert.Equal("Unable to export the v-cards.", On(() => Find<TextBox>("lblMessage").Text));
            // Each failed attempt shows four boxes: the failure message and then three more, each
            // starting with the release text.
            Assert.Equal(4, shown.Count - count);
            Assert.All(shown.Skip(count + 1), text => Assert.StartsWith("Unable to release the Object", text));
            Assert.False(Directory.Exists(missing));
        }
    }

    void Start(params string[] args)
    {
        // Program's state is static and persists across runs in one process, so it is reset before
        // the entry point runs again.
        Program.ExcelFileName = string.Empty;
        Program.TotalRows = 0;
        Program.lstMapping.Clear();
        form = null;
        // The entry point is invoked by reflection on a thread of its own, which runs the form's
        // message loop. The apartment state must be set before the thread starts.
        ui = new Thread(() => typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { args }));
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        // Waiting for the handle lets later Invoke and BeginInvoke calls on the form succeed.
        Wait(() => (form = Forms().OfType<ExportForm>().FirstOrDefault(f => f.IsHandleCreated)) != null);
        TextBox message = Find<TextBox>("lblMessage");
        On(() => message.TextChanged += (sender, e) => lines.Add(message.Text));
    }

    /// <summary>
    /// Types the output folder, sets both options, clicks Export and waits for the trial message
    /// that ends the export; lines then holds the message line's texts.
    /// </summary>
    void Export(bool header, bool single)
    {
        lines.Clear();
        On(() =>
        {
            Find<RichTextBox>("txtOutput").Text = output;
            Find<CheckBox>("chkHeader").Checked = header;
            Find<CheckBox>("chkSingle").Checked = single;
        });
        Click("btnExport");
        // The box containing "trial version" ends an export. Finish then waits for the worker
        // thread, so a later click is not ignored.
        WaitFor("trial version");
        Finish();
        Assert.Equal("Processing...please wait...", lines[0]);
    }

    /// <summary>
    /// Waits for the export thread to end, as the form ignores a click while it runs.
    /// </summary>
    void Finish()
    {
        // The private th1 field holds the worker thread and is read by reflection.
        Thread export = (Thread)typeof(ExportForm).GetField("th1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        Wait(() => !export.IsAlive);
    }

    string[] Card(string name)
    {
        return File.ReadAllLines(Path.Combine(output, name));
    }

    T Find<T>(string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    T On<T>(Func<T> read)
    {
        // Invoke runs the delegate on the UI thread and returns its result, because controls must
        // be read there.
        return (T)form.Invoke(read);
    }

    void On(MethodInvoker action)
    {
        form.Invoke(action);
    }

    void Set(string name, string text)
    {
        On(() => Find<Control>(name).Text = text);
    }

    void Click(string name)
    {
        // BeginInvoke is used because the click may open a modal box. Invoke would then block the
        // test thread, and only Wait on that thread closes boxes.
        form.BeginInvoke((MethodInvoker)(() => Find<Button>(name).PerformClick()));
    }

    void WaitFor(string message)
    {
        int count = shown.Count;
        // Only boxes shown after this call count, so an earlier box with the same text does not
        // satisfy the wait.
        Wait(() => shown.Skip(count).Any(text => text.Contains(message)));
    }

    /// <summary>
    /// Waits at most half a minute for a condition, accepting each dialog and message box that
    /// opens meanwhile, whatever thread shows it.
    /// </summary>
    void Wait(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "timed out");
            // Skips the ExportForm, hidden forms, forms with no AcceptButton, and forms already
            // accepted.
            foreach (Form dialog in Forms().Where(f => !(f is ExportForm) && f.Visible && f.AcceptButton != null && !closed.Contains(f)))
            {
                // The box text sits in a private field; a form without that field is still
                // accepted but adds nothing to shown.
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text != null)
                    shown.Add((string)text.GetValue(dialog));
                closed.Add(dialog);
                // The click is posted to the dialog's own thread, which may be the export thread
                // rather than the UI thread.
                dialog.BeginInvoke((MethodInvoker)dialog.AcceptButton.PerformClick);
            }
            Thread.Sleep(100);
        }
    }

    static Form[] Forms()
    {
        try
        {
            // Reading OpenForms while another thread opens or closes a form can throw. The empty
            // array makes Wait just poll again after its sleep.
            return Application.OpenForms.Cast<Form>().ToArray();
        }
        catch (InvalidOperationException)
        {
            return new Form[0];
        }
    }

    public void Dispose()
    {
        // The form is closed asynchronously on its own thread, and the join then waits up to ten
        // seconds for the entry point to return before the folder is removed.
        if (form != null)
            form.BeginInvoke((MethodInvoker)form.Close);
        ui.Join(10000);
        Directory.Delete(output, true);
    }
}
