/*
 * Reads the contact rows of the first worksheet of the chosen Excel workbook on a worker thread
 * and turns each row into a vCard. The path runs: the Export click checks inputs and starts
 * ExportVCardNOW, which maps each cell through GetMappingColumn into a VCardClass. ExtractVCard
 * then builds a MapiContact from it, saves that to a temp file and rewrites its VERSION line, and
 * writes the card to its own file or to the shared single-file buffer. Progress goes back to the
 * UI thread through SetValue, and the loop stops after ten exported contacts. The Excel COM
 * objects are released at the end whatever the outcome.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Aspose.Email.Outlook;

namespace ExcelToVCardConvertor
{
    public partial class ExportForm : Form
    {
        /// <summary>
        /// Starts true to match chkHeader, which the designer sets checked; btnExport_Click
        /// overwrites it from the checkbox before each run.
        /// </summary>
        private bool isFirstRowHeader = true;
        public string ExcelFileName = string.Empty;
        string OutputLocation = string.Empty;
       /// <summary>
       /// Copied from chkSingle on each click and read by the worker, ExtractVCard and SetValue, so
       /// one run uses a single mode throughout.
       /// </summary>
       bool isSingleVCF = false;
       /// <summary>
       /// Path.GetTempPath ends with a directory separator, so ExtractVCard appends "tempfiles" to
       /// it directly.
       /// </summary>
       string TempFolder = System.IO.Path.GetTempPath();

       /// <summary>
       /// Collects every card's text in single-file mode; only the worker thread appends to it, and
       /// the click handler clears it before starting a run.
       /// </summary>
       System.Text.StringBuilder sbSingleVCard = new System.Text.StringBuilder();
       /// <summary>
       /// Kept so a second click can see whether the previous export thread is still alive.
       /// </summary>
       System.Threading.Thread th1;

        public ExportForm()
        {
            InitializeComponent();
        }

        private void btnBrowseOutput_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog result is ignored; on cancel SelectedPath keeps its previous value,
                // so the text box shows the last chosen folder or stays empty.
                folderBrowserDialog1.ShowDialog();
                OutputLocation = folderBrowserDialog1.SelectedPath;
                txtOutput.Text = OutputLocation;
            }
            catch { }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // A click while an export still runs is ignored, as both share the fields below.
                if (th1 != null && th1.IsAlive)
                    return;

                // Checkbox states are read here on the UI thread so the worker only reads plain
                // fields and never touches these controls.
                isFirstRowHeader = chkHeader.Checked;
                isSingleVCF = chkSingle.Checked;

                // The workbook path is read from Program, not from this form's ExcelFileName
                // field.
                if (Program.ExcelFileName == string.Empty)
                {
                    MessageBox.Show("Please select Excel sheet.");
                    return;
                }

                if (txtOutput.Text == string.Empty)
                {
                    MessageBox.Show("Please select output location");
                    return;
                }
                // Taken from the text box rather than the browse result, so a typed path is also
                // used.
                OutputLocation = txtOutput.Text;

                // Without this clear, cards from an earlier single-file run would be written again
                // into the next file.
                sbSingleVCard.Clear();
                lblMessage.Text = "Processing...please wait...";
                // One less than Program.TotalRows, e.g. 51 rows under a header give a maximum of
                // 50.
                progressBar1.Maximum = Program.TotalRows - 1;

                // A new Thread is a foreground thread by default, so the process stays alive until
                // the export finishes even if the form closes.
                th1 = new System.Threading.Thread(ExportVCardNOW);
                th1.Start();
            }
            catch { }
        }

        /// <summary>
        /// Runs on th1. It opens the workbook, builds one VCardClass per data row, hands each to
        /// ExtractVCard, and in single mode writes the buffer out at the end. A folder error thrown
        /// by ExtractVCard ends the whole run through the catch below.
        /// </summary>
        private void ExportVCardNOW()
        {
            Excel.Application xlsApp = null;
            Excel.Workbook xlsWorkBook = null;
            Excel.Worksheet xlsWorkSheet = null;
            try
            {
                Excel.Range range;
                string str;
                int rCnt = 0;
                int cCnt = 0;


                xlsApp = new Excel.Application();
                // The third argument opens the workbook read-only, so the source sheet is not
                // changed by the export.
                xlsWorkBook = xlsApp.Workbooks.Open(Program.ExcelFileName, 0, true, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
                xlsWorkSheet = (Excel.Worksheet)xlsWorkBook.Worksheets.get_Item(1);
                // Cell indexes below are relative to the top-left cell of the used range, not to
                // cell A1.
                range = xlsWorkSheet.UsedRange;

                // Holds the next count to report, so after n successful exports it equals n + 1.
                int COUNT = 1;
                // Only the starting row changes with the header option: row 1 is still read for
                // column names in both cases, so without a header row its cells are both mapped by
                // their own text and exported as a contact.
                int startFrom = 2;
                if (isFirstRowHeader)
                    startFrom = 2;
                else
                    startFrom = 1;

                for (rCnt = startFrom; rCnt <= range.Rows.Count; rCnt++)
                {
                    VCardClass obj = new VCardClass();

                    for (cCnt = 1; cCnt <= range.Columns.Count; cCnt++)
                    {
                        // The header text is read again from row 1 for every cell of every row.
                        string ColumnHeader = Convert.ToString((range.Cells[1, cCnt] as Excel.Range).Value2);
                        // An empty result matches no case in the switch below, so values in
                        // unmapped columns are dropped.
                        string MapColumn = GetMappingColumn(ColumnHeader);

                        // Empty cells are skipped, leaving the matching VCardClass property unset.
                        if ((range.Cells[rCnt, cCnt] as Excel.Range).Value2 != null)
                        {
                            str = Convert.ToString((range.Cells[rCnt, cCnt] as Excel.Range).Value2);
                            // Named after the data row, e.g. sheet row 2 gives VCard_1.vcf and,
                            // with no header, row 1 gives VCard_0.vcf; it is set only when the row
                            // has at least one non-empty cell.
                            obj.FileName = OutputLocation + "\\VCard_" + (rCnt - 1) + ".vcf";

                            // Mapping names are matched exactly, so a mapping value outside these
                            // cases is ignored.
                            switch (MapColumn)
                            {
                                case "FullName":
                                    obj.FullName = str;
                                    break;
                                case "FirstName":
                                    obj.FirstName = str;
                                    break;
                                case "LastName":
                                    obj.LastName = str;
                                    break;
                                case "BusinessAddressCity":
                                    obj.BusinessAddressCity = str;
                                    break;
                                case "EmailAddress":
                                    obj.EmailAddress = str;
                                    break;
                                case "EmailAddress2":
                                    obj.EmailAddress2 = str;
                                    break;
                                case "EmailAddress3":
                                    obj.EmailAddress3 = str;
                                    break;
                                case "JobTitle":
                                    obj.JobTitle = str;
                                    break;
                                case "MobileTelephoneNumber":
                                    obj.MobileTelephoneNumber = str;
                                    break;
                                case "CompanyName":
                                    obj.CompanyName = str;
                                    break;
                                case "BusinessAddress":
                                    obj.BusinessAddress = str;
                                    break;
                                case "BusinessAddressCountry":
                                    obj.BusinessAddressCountry = str;
                                    break;
                                case "BusinessAddressPostalCode":
                                    obj.BusinessAddressPostalCode = str;
                                    break;
                                case "BusinessAddressState":
                                    obj.BusinessAddressState = str;
                                    break;
                                case "BusinessAddressStreet":
                                    obj.BusinessAddressStreet = str;
                                    break;
                                case "BusinessFaxNumber":
                                    obj.BusinessFaxNumber = str;
                                    break;
                                case "BusinessTelephoneNumber":
                                    obj.BusinessTelephoneNumber = str;
                                    break;
                                case "Department":
                                    obj.Department = str;
                                    break;
                                case "HomeAddress":
                                    obj.HomeAddress = str;
                                    break;
                                case "HomeAddressCity":
                                    obj.HomeAddressCity = str;
                                    break;
                                case "HomeAddressCountry":
                                    obj.HomeAddressCountry = str;
                                    break;
                                case "HomeAddressPostalCode":
                                    obj.HomeAddressPostalCode = str;
                                    break;
                                case "HomeAddressState":
                                    obj.HomeAddressState = str;
                                    break;
                                case "HomeAddressStreet":
                                    obj.HomeAddressStreet = str;
                                    break;
                                case "HomeFaxNumber":
                                    obj.HomeFaxNumber = str;
                                    break;
                                case "HomeTelephoneNumber":
                                    obj.HomeTelephoneNumber = str;
                                    break;
                                case "BusinessHomePage":
                                    obj.BusinessHomePage = str;
                                    break;
                            }
                        }
                    }//end cell

                    // A row whose export fails, for example because its target file already
                    // exists, is not counted and does not move the progress bar.
                    bool isExported = ExtractVCard(obj);
                    if (isExported)
                        SetValue(COUNT++);

                    // After the tenth successful export COUNT becomes 11, so at most ten contacts
                    // are produced per run.
                    if (COUNT > 10)
                        break;
                }//end row

                if (isSingleVCF)
                {
                    // The name ends with three hex characters of a new GUID; WriteAllText replaces
                    // any existing file of the same name.
                    string fileName = OutputLocation + "\\single_VCF_" + System.Guid.NewGuid().ToString().Substring(0, 3) + ".vcf";
                    System.IO.File.WriteAllText(fileName, sbSingleVCard.ToString());
                }
            }
            catch (Exception ex)
            {
                // The label is changed through Invoke because this runs on the worker thread.
                lblMessage.Invoke(new MethodInvoker(() => lblMessage.Text = "Unable to export the v-cards."));
                MessageBox.Show("Unable to export the v-cards." + Environment.NewLine + ex.Message);
                // Returning here skips the closing trial message; the finally block still closes
                // Excel.
                return;
            }
            finally
            {
                // Interop objects are released worksheet first, then workbook, then application,
                // after Quit, also when the export fails.
                if (xlsWorkBook != null)
                    xlsWorkBook.Close(true, null, null);


                // Quit ends the Excel process started for this run before its COM wrappers are
                // released below.
                if (xlsApp != null)
                    xlsApp.Quit();

                // releaseObject accepts null, so this also runs when opening the workbook failed
                // part-way.
                releaseObject(xlsWorkSheet);
                releaseObject(xlsWorkBook);
                releaseObject(xlsApp);
            }

            // Reached only when the run ended without an exception, so after both single-file and
            // per-file exports.
            if(isSingleVCF)
                MessageBox.Show("As you are using trial version so top 10 records will get processed." + Environment.NewLine + "Click on Buy to purchase the full version.");
            else
                MessageBox.Show("As you are using trial version so top 10 V-cards will get Exported." + Environment.NewLine + "Click on Buy to purchase the full version.");
        }

        /// <summary>
        /// Scans Program.lstMapping in order and returns the VCardColumn of the first entry whose
        /// ExcelColumn equals colName exactly, case included; e.g. header "E-mail" mapped to
        /// "EmailAddress" returns "EmailAddress".
        /// </summary>
        string GetMappingColumn(string colName)
        {
            try
            {
                foreach (MappingClass obj in Program.lstMapping)
                {
                    if (obj.ExcelColumn == colName)
                        return obj.VCardColumn;

                }// end foreach
            }
            catch { }

            // Also returned when no entry matches or when reading the list throws.
            return string.Empty;
        }


        /// <summary>
        /// Releases the runtime wrapper of a COM object, if one was made; GC.Collect runs whether or
        /// not the release succeeds.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {
                if (obj != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Unable to release the Object " + ex.ToString());
            }
            finally
            {
                // Called once per object, so the finally block of ExportVCardNOW triggers three
                // collections.
                GC.Collect();
            }
        }

        private void ExportForm_Load 
            (object sender, EventArgs e)
        {

        }

   
       

        /// <summary>
        /// Builds a contact from one row and writes it either into the single-file buffer or to its
        /// own file; any exception, including an existing target file on copy, returns false, but a
        /// missing or unwritable folder is thrown to the caller so the export stops and says so.
        /// </summary>
        private bool ExtractVCard(VCardClass obj)
        {
            try
            {
                MapiContact mapiContact = new MapiContact();

                mapiContact.NameInfo.DisplayName = obj.FullName;

                // Display name falls back to first and last name: FullName empty with "Ann" and
                // "Lee" gives "Ann Lee", only "Ann" gives "Ann", only "Lee" gives "Lee"; with none
                // of the three it stays as FullName left it.
                if(mapiContact.NameInfo.DisplayName == null || mapiContact.NameInfo.DisplayName.Trim() == string.Empty) 
                    {
                if(obj.FirstName!= null && obj.FirstName != string.Empty)
                    {
                    if (obj.LastName != null && obj.LastName != string.Empty)
                    {
                        mapiContact.NameInfo.DisplayName = obj.FirstName + " " + obj.LastName;
                    }
                    else
                        mapiContact.NameInfo.DisplayName = obj.FirstName;
                }
                else if (obj.LastName != null && obj.LastName != string.Empty)
                    {
                        mapiContact.NameInfo.DisplayName = obj.LastName;
                    }
                    
                }


                //Mobile Phone
                mapiContact.Telephones.MobileTelephoneNumber = obj.MobileTelephoneNumber;

                //city
                mapiContact.PhysicalAddresses.WorkAddress.City = obj.BusinessAddressCity;

                //Emails
                mapiContact.ElectronicAddresses.Email1 = obj.EmailAddress;
                mapiContact.ElectronicAddresses.Email2.EmailAddress = obj.EmailAddress2;
                mapiContact.ElectronicAddresses.Email3.EmailAddress = obj.EmailAddress3;

                //Job
                mapiContact.ProfessionalInfo.Title = obj.JobTitle;

                //Company
                mapiContact.ProfessionalInfo.CompanyName = obj.CompanyName;

                //country
                mapiContact.PhysicalAddresses.WorkAddress.Country = obj.BusinessAddressCountry;

                //postal code
                mapiContact.PhysicalAddresses.WorkAddress.PostalCode = obj.BusinessAddressPostalCode;

                //State
                mapiContact.PhysicalAddresses.WorkAddress.StateOrProvince = obj.BusinessAddressState;

                //Street
                if (obj.BusinessAddressStreet != null)
                    mapiContact.PhysicalAddresses.WorkAddress.Street = obj.BusinessAddress + obj.BusinessAddressStreet;
                else if (obj.BusinessAddress != null)
                    mapiContact.PhysicalAddresses.WorkAddress.Street = obj.BusinessAddress;


                //Business Fax
                mapiContact.ElectronicAddresses.BusinessFax.FaxNumber = obj.BusinessFaxNumber;

                //Business Phone
                mapiContact.Telephones.BusinessTelephoneNumber = obj.BusinessTelephoneNumber;

                //Department
                mapiContact.ProfessionalInfo.DepartmentName = obj.Department;

                //Home Address
                mapiContact.PhysicalAddresses.HomeAddress.Address = obj.HomeAddress;

                //Home city
                mapiContact.PhysicalAddresses.HomeAddress.City = obj.HomeAddressCity;

                //Home country
                mapiContact.PhysicalAddresses.HomeAddress.Country = obj.HomeAddressCountry;

                //Home postal code
                mapiContact.PhysicalAddresses.HomeAddress.PostalCode = obj.HomeAddressPostalCode;

                //Home state
                mapiContact.PhysicalAddresses.HomeAddress.StateOrProvince = obj.HomeAddressState;

                //Home street
                mapiContact.PhysicalAddresses.HomeAddress.Street = obj.HomeAddressStreet;

                //Home Fax
                mapiContact.ElectronicAddresses.HomeFax.FaxNumber = obj.HomeFaxNumber;

                //Home Phone
                mapiContact.Telephones.HomeTelephoneNumber = obj.HomeTelephoneNumber;

                //Home Page
                mapiContact.PersonalInfo.BusinessHomePage = obj.BusinessHomePage;
               
                
                string tFile=string.Empty;
                // One shared temp folder holds the intermediate files of both modes; it is created
                // on first use.
                string tDir = TempFolder + "tempfiles";
                // A GUID name keeps each contact's temp file separate from the others in the
                // folder.
                string fName = System.Guid.NewGuid().ToString();
                string str = string.Empty;

                // Single mode saves the contact to a temp file, rewrites its VERSION line and
                // appends the text to sbSingleVCard; nothing is written to the output folder until
                // ExportVCardNOW finishes the loop.
                if (isSingleVCF)
                {
                    tFile = tDir + "\\" + fName + ".vcf";
                    if (!System.IO.Directory.Exists(tDir))
                        System.IO.Directory.CreateDirectory(tDir);

                    mapiContact.Save(tFile, ContactSaveFormat.VCard);
                    str = replaceInFile(tDir, tFile);
                    // AppendLine adds a further line break after the card text, so cards in the
                    // single file are separated by an empty line.
                    sbSingleVCard.AppendLine(str);

                    // A temp file that cannot be deleted is left behind without failing the
                    // contact.
                    try { System.IO.File.Delete(tFile); }
                    catch { }
                }
                else
                {
                    // A fresh GUID is drawn here, so the saved file name differs from the one made
                    // above.
                    tDir = TempFolder + "tempfiles";
                    fName = System.Guid.NewGuid().ToString();
                    tFile = tDir + "\\" + fName + ".vcf";

                    if (!System.IO.Directory.Exists(tDir))
                        System.IO.Directory.CreateDirectory(tDir);

                    mapiContact.Save(tFile, ContactSaveFormat.VCard);
                    string tFileNew = replaceInNewFile(tDir, tFile);

					// Copy does not overwrite, so a VCard_n.vcf already in the output folder
					// throws IOException and the row counts as failed.
					System.IO.File.Copy(tFileNew, obj.FileName);

                    try { 
                        System.IO.File.Delete(tFile); 
                        System.IO.File.Delete(tFileNew); 
                    }
                    catch { }
                }

                return true;
            }
            catch (Exception ex) when (!(ex is System.IO.DirectoryNotFoundException || ex is UnauthorizedAccessException))
            {
                return false;
            }
        }



        /// <summary>
        /// Returns the card text with every line whose lowercased text starts with "version"
        /// replaced by "VERSION:3.0", e.g. "VERSION:2.1" becomes "VERSION:3.0"; other lines are
        /// kept as they are.
        /// </summary>
        private string replaceInFile(string tDir, string tFile)
        {
            string[] lines = System.IO.File.ReadAllLines(tFile);

            StringBuilder sb = new StringBuilder();


            foreach (string str in lines)
            {
                if(str.ToLower().StartsWith("version"))
                   sb.AppendLine("VERSION:3.0");
                else
                    sb.AppendLine(str);
            }
                

            return sb.ToString();

        }


        /// <summary>
        /// Does the same VERSION rewrite as replaceInFile but writes the result to a new GUID-named
        /// file in tDir and returns its path; ExtractVCard copies that file to the output folder
        /// and then deletes it.
        /// </summary>
        private string replaceInNewFile(string tDir, string tFile)
        {
            string[] lines = System.IO.File.ReadAllLines(tFile);

            StringBuilder sb = new StringBuilder();


            foreach (string str in lines)
            {
                if (str.ToLower().StartsWith("version"))
                    sb.AppendLine("VERSION:3.0");
                else
                    sb.AppendLine(str);
            }

            string fName = System.Guid.NewGuid().ToString();
            string tFileNew = tDir + "\\" + fName + ".vcf";

            System.IO.File.WriteAllText(tFileNew, sb.ToString());

            return tFileNew;

        }

        #region "Update UI"
        /// <summary>
        /// Lets SetValue pass itself to Invoke when called from the worker thread.
        /// </summary>
        delegate void _SetValue(int val);

        private void SetValue(int val)
        {
            try
            {
                // Invoke blocks the worker until the UI thread has run this method again with the
                // same value.
                if (lblMessage.InvokeRequired)
                {
                    _SetValue set = new _SetValue(SetValue);
                    Invoke(set, val);
                }
                else
                {
                    // Picks the singular wording for 1 and the plural for any other count, and
                    // says "records processed" in single mode because nothing is written to disk
                    // until the end.
                    if (val == 1)
                    {
                        if(isSingleVCF)
                            lblMessage.Text = "1 record processed";
                        else
                            lblMessage.Text = "1 v-card exported";
                    }
                    else
                    {
                        if(isSingleVCF)
                            lblMessage.Text = val.ToString() + " records processed";
                        else
                            lblMessage.Text = val.ToString() + " v-cards exported";
                    }
                    // If val exceeds progressBar1.Maximum the setter throws and the catch swallows
                    // it; the label has already been updated by then.
                    progressBar1.Value = val;
                }
            }
            catch { }
        }

        #endregion

    }
}
