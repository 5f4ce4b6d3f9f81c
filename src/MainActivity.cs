/*
 * Downloads a case-count CSV for one of four sources chosen by a radio group and turns it into
 * daily, cumulative and seven-day growth series for each named row. It then shows a summary, a
 * sortable and filterable table, and a button that opens a graph screen. Ntype maps each source
 * key to a slot in the Data and FlagGetData arrays, which cache one parsed result per source, so
 * switching sources redraws without downloading again. ButtonGet_Click runs the stages in a fixed
 * order: download and split lines, collect row names and dates, build each Prefecture series, then
 * fill the summary, compute the output order and bind the list. JAG and NHK also get eight region
 * rows plus 全国 and その他 appended after the real rows, and JHU gets a World row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using AndroidX.AppCompat.App;
using Android.OS;
using Android.Widget;
using Syncfusion.Licensing;
using Android.Util;
using Xamarin.Essentials;

using Encoding = System.Text.Encoding;
using Process = System.Diagnostics.Process;


namespace COVID_19_Analysis_Android
{
    /// <summary>
    /// Fixed to portrait, with screen size and orientation changes declared as handled here, so
    /// rotation does not recreate the activity and the per-source cache in Data survives; the
    /// activity is also the launcher entry.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", MainLauncher = true, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MainActivity : AppCompatActivity
    {
        
    /// <summary>
    /// Maps each source key to its slot in Data and FlagGetData; the values 0 to 3 are array
    /// indexes, so a new source needs a key here and a branch in every switch on FileType. A
    /// FileType that is not a key makes every Ntype lookup throw KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<string, int> Ntype = new Dictionary<string, int>()
    {
        {"JHU", 0 },
        {"NHK", 1 },
        {"JAG", 2 },
        {"MHLW",3 }
    };

    /// <summary>
    /// One parsed result per source, indexed through Ntype; a slot is null until the first Get for
    /// that source and is replaced by a fresh Data object on every Get.
    /// </summary>
    private Data[] Data;
    /// <summary>
    /// True for a slot only after its latest Get ran every stage; handlers check it before reading
    /// the slot, so a half-built slot is never drawn.
    /// </summary>
    bool[] FlagGetData;

    /// <summary>
    /// Source key used when the checked radio button reads World.
    /// </summary>
    readonly string WLD = "JHU";
    /// <summary>
    /// Source key used when the checked radio button reads Japan; it is not readonly and is set
    /// again in OnCreate, and GetFileType, ButtonGet_Click and ClearTextSummary compare against
    /// whatever it holds at the time.
    /// </summary>
    string JPN = "MHLW";
        /// <summary>
        /// Sizes both arrays to Ntype.Count, one entry per source key; the entries start as null
        /// and false.
        /// </summary>
        public MainActivity()
        {
            Data = new Data[Ntype.Count];
            FlagGetData = new bool[Ntype.Count];

            }

        //*******************************************************************
        // Lifecycle
        //*******************************************************************
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Registers the Syncfusion license first, before SetContentView inflates the layout.
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

            base.OnCreate(savedInstanceState);
            // Xamarin.Essentials is initialised with this activity before any of its APIs are
            // used; OnRequestPermissionsResult forwards to it as well.
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            // Every FindViewById here and in the handlers depends on this layout being set first.
            SetContentView(Resource.Layout.MainContentPage);

            // Puts both summary panels, the selection label, the comment line and the list into
            // their empty state ("***" or blank) before any data exists.
            ClearTextSummary(JPN);
            ClearTextSummary(WLD);
            ClearTextComment();
            ClearListView();

            // JPN is assigned here after the clear calls above have already used its field value;
            // GetFileType reads it from now on.
            JPN = "MHLW";

            // Each control is wired to its handler once; the handlers look the views up again
            // instead of keeping these locals.
            Button ButtonGet = (Button)FindViewById(Resource.Id.ButtonGet);
            ButtonGet.Click += new EventHandler(ButtonGet_Click);
            Button ButtonSort = (Button)FindViewById(Resource.Id.ButtonSort);
            ButtonSort.Click += new EventHandler(ButtonSort_Click);
            Button ButtonGraph = (Button)FindViewById(Resource.Id.ButtonGraph);
            ButtonGraph.Click += new EventHandler(ButtonGraph_Click);
            ListView ListViewTable = (ListView)FindViewById(Resource.Id.ListViewTable);
            ListViewTable.ItemClick += new EventHandler<Android.Widget.AdapterView.ItemClickEventArgs>(ListView_Click);

            // Changing the source redraws from the cache instead of downloading.
            RadioGroup SourceRadioGroup = (RadioGroup)FindViewById(Resource.Id.SourceRadioGroup);
            SourceRadioGroup.CheckedChange += new EventHandler<Android.Widget.RadioGroup.CheckedChangeEventArgs>(RadioGroupSource_OnCheckedChange);
        }

        /// <summary>
        /// Hands permission results to Xamarin.Essentials first so its pending permission requests
        /// complete, then to the base activity.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        //*******************************************************************
        // Button
        //*******************************************************************
        async void ButtonGet_Click(object sender, EventArgs e)
        {
            // Downloads and parses the selected source, then redraws; the button stays disabled
            // until the run ends or the download fails, so a second Get cannot start while one
            // runs. Progress is set to 5, 35, 40, 90 and 100 percent of Max as each stage
            // completes.
            Button btnGet = (Button)FindViewById(Resource.Id.ButtonGet);
            ProgressBar Prog = FindViewById<ProgressBar>(Resource.Id.JPNProgress);
            btnGet.Enabled = false;

            string FileType = GetFileType();
            // A fresh Data object and a false flag mean that, until this run finishes, the other
            // handlers treat the source as not loaded; earlier results for this source are dropped
            // here.
            Data[Ntype[FileType]] = new Data();
            FlagGetData[Ntype[FileType]] = false;

            ClearTextComment();
            ClearTextSummary(FileType);
            ClearListView();

            // The Japan bar from the declaration stays the default; the World bar is used only
            // when FileType equals WLD, and any other key keeps the Japan bar.
            if (FileType == JPN)
            {
                Prog = FindViewById<ProgressBar>(Resource.Id.JPNProgress);
            }
            else if (FileType == WLD)
            {
                Prog = FindViewById<ProgressBar>(Resource.Id.WLDProgress);
            }
            Prog.Max = 100;

            Prog.Progress = (int)(Prog.Max * 0.05);

            // Only the download and line-splitting stage is inside this try; it runs on a pool
            // thread and touches no view, and its exception message goes to the comment line. On
            // failure the flag stays false and the slot holds a Data object that may be only
            // partly filled.
            try
            {
                await Task.Run(() => { ReadFileInformationWeb(FileType, sender, e); });
            }
            catch (Exception f)
            {
                FindViewById<TextView>(Resource.Id.CommentText).Text = f.Message;
                btnGet.Enabled = true;
                return;
            }
            Prog.Progress = (int)(Prog.Max * 0.35);


            // Each branch needs names and dates before it can size the Prefecture array, and that
            // array must exist before the series builder writes into it.
            switch (FileType)
            {
                case "JAG":
                    // JAG needs one Person per kept data row, so the array is sized from
                    // RealDataPart before InitPersonJAG fills it; that call also produces the
                    // PrefectureName and DateList used next.
                    Data[Ntype[FileType]].Person = new Person[Data[Ntype[FileType]].RealDataPart.Length];

                    // InitPersonJAG runs first because InitPrefectureJAG counts the Person entries
                    // it creates.
                    await Task.Run(() => { InitPersonJAG(); });
                    Prog.Progress = (int)(Prog.Max * 0.4);

                    Data[Ntype[FileType]].Prefecture = new Prefecture[Data[Ntype[FileType]].PrefectureName.Length];
                    await Task.Run(() => { InitPrefectureJAG(); });
                    Prog.Progress = (int)(Prog.Max * 0.9);
                    break;

                case "NHK":
                    // For NHK, MHLW and JHU the name-and-date step fills PrefectureName and
                    // DateList, which size the Prefecture array on the following line.
                    await Task.Run(() => { InitPrefectureNameDateNHK(); });
                    Prog.Progress = (int)(Prog.Max * 0.4);

                    Data[Ntype[FileType]].Prefecture = new Prefecture[Data[Ntype[FileType]].PrefectureName.Length];
                    await Task.Run(() => { InitPrefectureNHK(); });
                    Prog.Progress = (int)(Prog.Max * 0.9);
                    break;

                case "MHLW":
                    await Task.Run(() => { InitPrefectureNameDateMHLW(); });
                    Prog.Progress = (int)(Prog.Max * 0.4);

                    // Indexes through JPN rather than FileType; the two name the same slot only
                    // while JPN holds MHLW.
                    Data[Ntype[JPN]].Prefecture = new Prefecture[Data[Ntype[JPN]].PrefectureName.Length];
                    await Task.Run(() => { InitPrefectureMHLW(); });
                    Prog.Progress = (int)(Prog.Max * 0.9);
                    break;

                case "JHU":
                    await Task.Run(() => { InitPrefectureNameDateJHU(); });
                    Prog.Progress = (int)(Prog.Max * 0.4);

                    Data[Ntype[FileType]].Prefecture = new Prefecture[Data[Ntype[FileType]].PrefectureName.Length];
                    await Task.Run(() => { InitPrefectureJHU(); });
                    Prog.Progress = (int)(Prog.Max * 0.9);
                    break;
            }

            // Order matters: SetOutputNumber writes OutputOrder and OutputOrderNumber, which
            // OutputListView reads.
            SetTextView(FileType);
            SetOutputNumber(FileType);
            OutputListView(FileType);
            Prog.Progress = (int)(Prog.Max * 1.00);

            // Set only after every stage has completed; sorting, list clicks, the graph button and
            // source switching check it.
            FlagGetData[Ntype[FileType]] = true;

            btnGet.Enabled = true;
        }

        private void RadioGroupSource_OnCheckedChange(object sender, Android.Widget.RadioGroup.CheckedChangeEventArgs e)
        {
            // Switching source clears the shared labels and list, then redraws from the cached
            // slot only if that source finished a Get; otherwise the screen stays empty. The
            // current sort and filter settings are reapplied because SetOutputNumber runs again.
            string FileType = GetFileType();

            ClearTextComment();
            ClearTextSummary(FileType);
            ClearListView();
            if (FlagGetData[Ntype[FileType]])
            {
                SetTextView(FileType);
                SetOutputNumber(FileType);
                OutputListView(FileType);
            }
        }


        private void ButtonSort_Click(object sender, EventArgs e)
        {
            Button ButtonSort = (Button)FindViewById(Resource.Id.ButtonSort);
            // Recomputes the order and list from cached data with the current spinner and checkbox
            // settings; does nothing while the source is not loaded.
            ButtonSort.Enabled = false;

            string FileType = GetFileType();

            if (FlagGetData[Ntype[FileType]] == false)
            {
            }
            else
            {
                SetOutputNumber(FileType);
                OutputListView(FileType);
            }

            ButtonSort.Enabled = true;
        }

        private void ListView_Click(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The selected name goes to the selection label, which ButtonGraph_Click reads later.
            string FileType = GetFileType();
            TextView ListViewSelect = FindViewById<TextView>(Resource.Id.ListViewSelect);
            if (FlagGetData[Ntype[FileType]] == false)
            {
            }
            else
            {
                // e.Position indexes OutputOrder directly; this holds because OutputListView adds
                // the rows in OutputOrder's order.
                string PrefectureName = Data[Ntype[FileType]].OutputOrder[e.Position];
                ListViewSelect.Text = PrefectureName;
            }
        }

        private void ButtonGraph_Click(object sender, EventArgs e)
        {
            string FileType = GetFileType();
            // The name comes from the selection label; "***" is the placeholder every clear
            // routine writes, meaning nothing is selected.
            string PrefectureName = FindViewById<TextView>(Resource.Id.ListViewSelect).Text;

            if (PrefectureName == "***")
            {
            }
            else
            {
                // The label holds a name, so it is turned back into an index in PrefectureName,
                // which is also the index into Prefecture because the series builders store each
                // series at its name's index.
                int PrefectureIndex = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, PrefectureName);

                // Clone copies each array before it is put into the Intent.
                int[] NumberOfDaysElapsedFromFirst = (int[])Data[Ntype[FileType]].Prefecture[PrefectureIndex].NumberOfDaysElapsedFromFirst.Clone();
                int[] NumberOfInfectedPeople = (int[])Data[Ntype[FileType]].Prefecture[PrefectureIndex].NumberOfInfectedPeople.Clone();
                double[] IncreaseSpeedOfInfected = (double[])Data[Ntype[FileType]].Prefecture[PrefectureIndex].IncreaseSpeedOfInfected.Clone();

                // Max throws on an empty array; these arrays have one entry per date, so at least
                // one date is needed.
                double IncreaseSpeedOfInfected_Max = IncreaseSpeedOfInfected.Max();
                int NumberOfInfectedPeople_Max = NumberOfInfectedPeople.Max();
                int NumberOfDaysElapsedFromFirst_Max = NumberOfDaysElapsedFromFirst.Max();

                // The last DateList entry is the latest date after sorting for JAG and NHK, the
                // last header column for JHU, and the last data row's date for MHLW.
                string Date = Data[Ntype[FileType]].DateList[Data[Ntype[FileType]].DateList.Length - 1].ToShortDateString();

                var intent = new Intent(this, typeof(SubActivity));

                // SubActivity reads these extras by these exact keys; the arrays go through the
                // int[] and double[] overloads of PutExtra.
                intent.PutExtra("FileType", FileType);
                intent.PutExtra("PrefectureName", PrefectureName);
                intent.PutExtra("Date", Date);

                intent.PutExtra("NumberOfDaysElapsedFromFirstMax", NumberOfDaysElapsedFromFirst_Max);
                intent.PutExtra("NumberOfInfectedPeopleMax", NumberOfInfectedPeople_Max);
                intent.PutExtra("IncreaseSpeedOfInfectedMax", IncreaseSpeedOfInfected_Max);

                intent.PutExtra("NumberOfInfectedPeople", NumberOfInfectedPeople);
                intent.PutExtra("NumberOfDaysElapsedFromFirst", NumberOfDaysElapsedFromFirst);
                intent.PutExtra("IncreaseSpeedOfInfected", IncreaseSpeedOfInfected);
                StartActivity(intent);
            }
        }

        //*******************************************************************
        // Function
        //*******************************************************************
        private void ReadFileInformationWeb(string FileType, object sender, EventArgs e)
        {
            // Runs on a pool thread from ButtonGet_Click; it fills RealDataPart and Header of the
            // current slot, plus RealDataPart2 and Header2 for NHK, and touches no view. Network
            // and read errors propagate to the caller's catch.
            string URL = "";
            string URL2 = "";

            // Each key selects one CSV; only NHK also has a second file, whose rows feed the 全国
            // series.
            switch (FileType)
            {
                case "JHU":
                    URL = "https://raw.githubusercontent.com/CSSEGISandData/COVID-19/master/csse_covid_19_data/csse_covid_19_time_series/time_series_covid19_confirmed_global.csv";
                    break;

                case "NHK":
                    URL = "https://www3.nhk.or.jp/n-data/opendata/coronavirus/nhk_news_covid19_prefectures_daily_data.csv";
                    URL2 = "https://www3.nhk.or.jp/n-data/opendata/coronavirus/nhk_news_covid19_domestic_daily_data.csv";
                    break;

                case "JAG":
                    URL = "https://files.example/s/casedata/COVID-19.csv";
                    break;

                case "MHLW":
                    URL = "https://covid19.mhlw.go.jp/public/opendata/newly_confirmed_cases_daily.csv";
                    break;
            }

            // 設定 COVID_19_DATA_URL があれば、URL のスキームとホストをその値に置き換える
            string DataUrl = System.Environment.GetEnvironmentVariable("COVID_19_DATA_URL");
            if (!string.IsNullOrEmpty(DataUrl))
            {
                // Only the path of the built-in address is kept: a base value B, with any trailing
                // slash trimmed, yields B followed by the original AbsolutePath. URL2 stays empty
                // when it was empty, so only NHK gets a second overridden address.
                URL = DataUrl.TrimEnd('/') + new Uri(URL).AbsolutePath;
                URL2 = URL2 == "" ? "" : DataUrl.TrimEnd('/') + new Uri(URL2).AbsolutePath;
            }

            // FileExtension is taken from the final URL, after any override.
            Data[Ntype[FileType]].FileExtension = Path.GetExtension(URL);

            WebClient wc = new WebClient();
            // A browser-like user-agent header is sent with every request from this client.
            wc.Headers.Add("user-agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");
            Stream st = wc.OpenRead(URL);

            List<string> realdata = new List<string>();
            string HeaderRaw = "";
            List<string> Header;

            // Every source is decoded as Shift_JIS. The first line is kept as the header and the
            // remaining lines as raw text, to be split by the Init methods.
            using (StreamReader rr = new StreamReader(st, Encoding.GetEncoding("Shift_JIS")))
            {
                switch (FileType)
                {
                    case "JAG":
                        HeaderRaw = rr.ReadLine();
                        while (!rr.EndOfStream)
                        {
                            string RealDataline = rr.ReadLine();
                            string[] Row = RealDataline.Split(',');
                            // JAG keeps only rows whose first field parses as an integer, so blank
                            // and non-numeric rows are dropped; the kept rows are the ones
                            // InitPersonJAG turns into Person entries.
                            if ((Row[0] != "") && (int.TryParse(Row[0], out int res)))
                            {
                                realdata.Add(RealDataline);
                            }
                        }
                        break;

                    case "JHU":
                        HeaderRaw = rr.ReadLine();
                        while (!rr.EndOfStream)
                        {
                            string Realdataline = rr.ReadLine();
                            realdata.Add(Realdataline);
                        }
                        break;

                    case "NHK":
                        HeaderRaw = rr.ReadLine();
                        while (!rr.EndOfStream)
                        {
                            string Realdataline = rr.ReadLine();
                            realdata.Add(Realdataline);
                        }
                        break;

                    case "MHLW":
                        HeaderRaw = rr.ReadLine();
                        while (!rr.EndOfStream)
                        {
                            string Realdataline = rr.ReadLine();
                            realdata.Add(Realdataline);
                        }
                        break;
                }
            }
            Header = new List<string>();
            Header.AddRange(HeaderRaw.Split(','));

            // Splitting on commas breaks quoted header cells that contain commas; this loop joins
            // pieces from one that starts with a quote until a piece ends with one. Example:
            // a,"b,c",d splits into a, "b, c", d and becomes a, "b,c", d. The quotes stay in the
            // name, so a lookup by header text must include them, and a quoted cell with no
            // closing quote makes the loop read past the last piece and throw.
            for (int i = 0; i < Header.Count; i++)
            {
                if ((Header[i] != string.Empty) && (Header[i].TrimStart()[0] == '\"'))
                {
                    while (!(Header[i].TrimEnd()[Header[i].TrimEnd().Length - 1] == '\"'))
                    {
                        Header[i] = Header[i] + "," + Header[i + 1];
                        Header.RemoveAt(i + 1);
                    }
                }
            }

            // These two arrays are the only output of the download stage; every later step works
            // from them.
            Data[Ntype[FileType]].RealDataPart = realdata.ToArray();
            Data[Ntype[FileType]].Header = Header.ToArray();

            // NHK's second file is read and its header rejoined the same way, into the separate
            // RealDataPart2 and Header2 arrays.
            if (FileType == "NHK")
            {
                // The same WebClient, with its user-agent header, is reused for the second
                // request.
                st = wc.OpenRead(URL2);
                List<string> realdata2 = new List<string>();
                string HeaderRaw2 = "";
                List<string> Header2;

                using (StreamReader rr = new StreamReader(st, Encoding.GetEncoding("Shift_JIS")))
                {
                    HeaderRaw2 = rr.ReadLine();
                    while (!rr.EndOfStream)
                    {
                        string Realdataline = rr.ReadLine();
                        realdata2.Add(Realdataline);
                    }
                }

                Header2 = new List<string>();
                Header2.AddRange(HeaderRaw2.Split(','));

                for (int i = 0; i < Header2.Count; i++)
                {
                    if ((Header2[i] != string.Empty) && (Header2[i].TrimStart()[0] == '\"'))
                    {
                        while (!(Header2[i].TrimEnd()[Header2[i].TrimEnd().Length - 1] == '\"'))
                        {
                            Header2[i] = Header2[i] + "," + Header2[i + 1];
                            Header2.RemoveAt(i + 1);
                        }
                    }
                }

                Data[Ntype[FileType]].RealDataPart2 = realdata2.ToArray();
                Data[Ntype[FileType]].Header2 = Header2.ToArray();
            }
        }

        private void InitPersonJAG()
        {
            // Turns each kept JAG row into a Person and collects the distinct prefecture names in
            // first-seen order and the distinct dates. Columns are found by exact header text, so
            // the header must contain 通し, 受診都道府県 and 確定日; a missing name gives IndexOf -1 and the
            // row lookup throws.
            string FileType = "JAG";
            List<string> _PrefectureName = new List<string>();
            List<DateTime> _DateList = new List<DateTime>();

            for (int i = 0; i < Data[Ntype[FileType]].RealDataPart.Length; i++)
            {
                string[] RealDataline = Data[Ntype[FileType]].RealDataPart[i].Split(',');
                int ThroughNumber = int.Parse(RealDataline[Array.IndexOf(Data[Ntype[FileType]].Header, "通し")]);
                string ConsultationPrefecture = RealDataline[Array.IndexOf(Data[Ntype[FileType]].Header, "受診都道府県")];
                // The date cell is read as month/day/year, so 3/15/2020 becomes March 15, 2020.
                string[] FixedDateBefore = RealDataline[Array.IndexOf(Data[Ntype[FileType]].Header, "確定日")].Split('/');
                int FixedDateMonth = int.Parse(FixedDateBefore[0]);
                int FixedDateDay = int.Parse(FixedDateBefore[1]);
                int FixedDateYear = int.Parse(FixedDateBefore[2]);
                DateTime FixedDate = new DateTime(FixedDateYear, FixedDateMonth, FixedDateDay);

                Data[Ntype[FileType]].Person[i] = new Person(ThroughNumber, FixedDate, ConsultationPrefecture);

                if (_PrefectureName.Contains(ConsultationPrefecture) == false)
                    _PrefectureName.Add(ConsultationPrefecture);

                if (_DateList.Contains(FixedDate) == false)
                    _DateList.Add(FixedDate);
            }
            // The ten aggregate names go after every real name; InitPrefectureJAG and
            // InitPrefectureNHK rely on this by treating only the first Length - 10 names as real
            // prefectures.
            _PrefectureName.Add("北海道地方");
            _PrefectureName.Add("東北地方");
            _PrefectureName.Add("関東地方");
            _PrefectureName.Add("中部地方");
            _PrefectureName.Add("近畿地方");
            _PrefectureName.Add("中国地方");
            _PrefectureName.Add("四国地方");
            _PrefectureName.Add("九州地方");
            _PrefectureName.Add("全国");
            _PrefectureName.Add("その他");

            Data[Ntype[FileType]].PrefectureName = _PrefectureName.ToArray();

            // Dates are sorted because rows are not assumed to be in date order; DateList holds
            // only dates that occur in the data, so days without rows leave gaps.
            _DateList.Sort();
            Data[Ntype[FileType]].DateList = _DateList.ToArray();

            // Days since the earliest date: dates 3/1, 3/2 and 3/5 give 0, 1 and 4.
            Data[Ntype[FileType]].NumberOfDaysElapsedOrigin = new int[Data[Ntype[FileType]].DateList.Length];
            for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
            {
                Data[Ntype[FileType]].NumberOfDaysElapsedOrigin[i] = (int)(Data[Ntype[FileType]].DateList[i] - Data[Ntype[FileType]].DateList[0]).TotalDays;
            }
        }

        private void InitPrefectureNameDateJHU()
        {
            // Collects the distinct Country/Region values as row names and reads the dates from
            // the header. Data rows are split on commas and quoted cells rejoined as for the
            // header, so a quoted cell holding a comma does not shift the column index.
            string FileType = "JHU";
            List<string> _PrefectureName = new List<string>();
            for (int i = 0; i < Data[Ntype[FileType]].RealDataPart.Length; i++)
            {
                string[] RealDataline = Data[Ntype[FileType]].RealDataPart[i].Split(',');
                List<string> jRealDataline = new List<string>();
                jRealDataline.AddRange(RealDataline);

                for (int j = 0; j < jRealDataline.Count; j++)
                {
                    if ((jRealDataline[j] != string.Empty) && (jRealDataline[j].TrimStart()[0] == '\"'))
                    {
                        while (!(jRealDataline[j].TrimEnd()[jRealDataline[j].TrimEnd().Length - 1] == '\"'))
                        {
                            jRealDataline[j] = jRealDataline[j] + "," + jRealDataline[j + 1];
                            jRealDataline.RemoveAt(j + 1);
                        }
                    }
                }

                // Rows with the same country collapse to one name here; InitPrefectureJHU sums
                // their values.
                string State = jRealDataline[Array.IndexOf(Data[Ntype[FileType]].Header, "Country/Region")];
                if (_PrefectureName.Contains(State) == false)
                    _PrefectureName.Add(State);
            }
            // World goes last, so InitPrefectureJHU treats only the first Length - 1 names as
            // countries.
            _PrefectureName.Add("World");

            Data[Ntype[FileType]].PrefectureName = _PrefectureName.ToArray();

            // The first four header columns are not dates and every later column is one date, so
            // DateList has Header.Length - 4 entries in column order. The year is two digits plus
            // 2000: 1/22/20 becomes January 22, 2020.
            Data[Ntype[FileType]].DateList = new DateTime[Data[Ntype[FileType]].Header.Length - 4];
            for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
            {
                string[] DateBefore = Data[Ntype[FileType]].Header[i + 4].Split('/');
                int DateMonth = int.Parse(DateBefore[0]);
                int DateDay = int.Parse(DateBefore[1]);
                int DateYear = int.Parse(DateBefore[2]) + 2000;
                Data[Ntype[FileType]].DateList[i] = new DateTime(DateYear, DateMonth, DateDay);
            }

            Data[Ntype[FileType]].NumberOfDaysElapsedOrigin = new int[Data[Ntype[FileType]].DateList.Length];
            for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
            {
                Data[Ntype[FileType]].NumberOfDaysElapsedOrigin[i] = (int)(Data[Ntype[FileType]].DateList[i] - Data[Ntype[FileType]].DateList[0]).TotalDays;
            }

        }

        private void InitPrefectureNameDateNHK()
        {
            // Collects distinct prefecture names from the prefecture file and distinct dates from
            // both files, so DateList covers every date that either file reports. Dates are read
            // as year/month/day: 2020/4/1 becomes April 1, 2020.
            string FileType = "NHK";
            List<string> _PrefectureName = new List<string>();
            List<DateTime> _DateList = new List<DateTime>();

            for (int i = 0; i < Data[Ntype[FileType]].RealDataPart.Length; i++)
            {
                string[] RealDataline = Data[Ntype[FileType]].RealDataPart[i].Split(',');
                string PrefectureName = RealDataline[Array.IndexOf(Data[Ntype[FileType]].Header, "都道府県名")];

                string[] DateBefore = RealDataline[Array.IndexOf(Data[Ntype[FileType]].Header, "日付")].Split('/');
                int DateMonth = int.Parse(DateBefore[1]);
                int DateDay = int.Parse(DateBefore[2]);
                int DateYear = int.Parse(DateBefore[0]);
                DateTime Date = new DateTime(DateYear, DateMonth, DateDay);

                if (_PrefectureName.Contains(PrefectureName) == false)
                    _PrefectureName.Add(PrefectureName);
                if (_DateList.Contains(Date) == false)
                    _DateList.Add(Date);
            }

            // Dates from the domestic file are merged in so the 全国 series can be placed by date
            // even where the prefecture file has no row.
            for (int i = 0; i < Data[Ntype[FileType]].RealDataPart2.Length; i++)
            {
                string[] RealDataline = Data[Ntype[FileType]].RealDataPart2[i].Split(',');
                string[] DateBefore = RealDataline[Array.IndexOf(Data[Ntype[FileType]].Header2, "日付")].Split('/');
                int DateMonth = int.Parse(DateBefore[1]);
                int DateDay = int.Parse(DateBefore[2]);
                int DateYear = int.Parse(DateBefore[0]);
                DateTime Date = new DateTime(DateYear, DateMonth, DateDay);

                if (_DateList.Contains(Date) == false)
                    _DateList.Add(Date);
            }
            // The ten aggregate names are appended after the real names, as for JAG, which
            // InitPrefectureNHK's Length - 10 count depends on.
            _PrefectureName.Add("北海道地方");
            _PrefectureName.Add("東北地方");
            _PrefectureName.Add("関東地方");
            _PrefectureName.Add("中部地方");
            _PrefectureName.Add("近畿地方");
            _PrefectureName.Add("中国地方");
            _PrefectureName.Add("四国地方");
            _PrefectureName.Add("九州地方");
            _PrefectureName.Add("全国");
            _PrefectureName.Add("その他");

            Data[Ntype[FileType]].PrefectureName = _PrefectureName.ToArray();

            // Sorted because dates arrive from two files in file order.
            _DateList.Sort();
            Data[Ntype[FileType]].DateList = _DateList.ToArray();

            Data[Ntype[FileType]].NumberOfDaysElapsedOrigin = new int[Data[Ntype[FileType]].DateList.Length];
            for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
            {
                Data[Ntype[FileType]].NumberOfDaysElapsedOrigin[i] = (int)(Data[Ntype[FileType]].DateList[i] - Data[Ntype[FileType]].DateList[0]).TotalDays;
            }
        }

        private void InitPrefectureNameDateMHLW()
        {
            // Takes row names straight from the header, every column except Date, and one date per
            // data row in file order. DateList is neither sorted nor deduplicated, so row i of
            // RealDataPart and DateList[i] refer to the same day, which InitPrefectureMHLW relies
            // on.
            string FileType = "MHLW";

            List<string> _PrefectureName = new List<string>(Data[Ntype[FileType]].Header);
            List<DateTime> _DateList = new List<DateTime>();
            _PrefectureName.Remove("Date");
            Data[Ntype[FileType]].PrefectureName = _PrefectureName.ToArray();

            for (int i = 0; i < Data[Ntype[FileType]].RealDataPart.Length; i++)
            {
                string[] RealDataline = Data[Ntype[FileType]].RealDataPart[i].Split(',');

                // Dates are year/month/day, read from the Date column.
                string[] _Date = RealDataline[Array.IndexOf(Data[Ntype[FileType]].Header, "Date")].Split('/');

                int DateYear = int.Parse(_Date[0]);
                int DateMonth = int.Parse(_Date[1]);
                int DateDay = int.Parse(_Date[2]);
                DateTime Date = new DateTime(DateYear, DateMonth, DateDay);
                _DateList.Add(Date);
            }
            Data[Ntype[FileType]].DateList = _DateList.ToArray();

            // Days since the first row's date, which is the earliest date only if the file is in
            // date order.
            Data[Ntype[FileType]].NumberOfDaysElapsedOrigin = new int[Data[Ntype[FileType]].DateList.Length];
            for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
            {
                Data[Ntype[FileType]].NumberOfDaysElapsedOrigin[i] = (int)(Data[Ntype[FileType]].DateList[i] - Data[Ntype[FileType]].DateList[0]).TotalDays;
            }
        }



        private void InitPrefectureJAG()
        {
            // Builds every JAG series from Person counts: each person adds one to the cell for
            // their prefecture and date. Real prefectures are built first, then the region rows
            // from their daily counts, then 全国 from every real prefecture, and last その他 from 全国
            // minus the regions; later stages read Prefecture entries written by earlier ones, so
            // the order cannot change.
            string FileType = "JAG";
            int[,] NumberOfInfectedPeopleDailyPre = new int[Data[Ntype[FileType]].PrefectureName.Length, Data[Ntype[FileType]].DateList.Length];

            for (int i = 0; i < Data[Ntype[FileType]].Person.Length; i++)
            {
                string State = Data[Ntype[FileType]].Person[i].ConsultationPrefectures;
                DateTime FixedDate = Data[Ntype[FileType]].Person[i].FixedDate;
                // PrefectureName and DateList were collected from the same row values passed into
                // each Person, which is what these lookups depend on.
                int DateIndex = Array.IndexOf(Data[Ntype[FileType]].DateList, FixedDate);
                int PrefectureIndex = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, State);
                NumberOfInfectedPeopleDailyPre[PrefectureIndex, DateIndex]++;
            }

            // The last ten names are the aggregates, so only the first Length - 10 rows of the
            // count matrix become series here.
            int PrefectureCount = Data[Ntype[FileType]].PrefectureName.Length - 10;
            for (int i = 0; i < PrefectureCount; i++)
            {
                int[] temp = new int[NumberOfInfectedPeopleDailyPre.GetLength(1)];
                for (int j = 0; j < NumberOfInfectedPeopleDailyPre.GetLength(1); j++)
                {
                    temp[j] = NumberOfInfectedPeopleDailyPre[i, j];
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, temp, i);
            }
            // The region indexes are declared outside the blocks because the その他 block needs all
            // eight of them.
            int n10, n11, n12, n13, n14, n15, n16, n17, n18;
            {
                //北海道地方
                n10 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "北海道地方");
                List<int> n4 = new List<int>();
                n4.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "北海道"));
                // A name absent from the data gives IndexOf -1 and is removed, so a region sums
                // only the prefectures that occur; a region with none of them gets all zeros.
                n4.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n4.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n4[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n10);
            }
            {
                //東北地方
                n11 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "東北地方");
                List<int> n5 = new List<int>();
                n5.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "青森県"));
                n5.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "岩手県"));
                n5.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "宮城県"));
                n5.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "秋田県"));
                n5.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "山形県"));
                n5.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "福島県"));
                // Each region block follows the same pattern: find the aggregate's own index,
                // collect member indexes, drop missing ones, sum the members' daily counts per
                // date and store the result at the aggregate's index.
                n5.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n5.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n5[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n11);
            }
            {
                //関東地方
                n12 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "関東地方");
                List<int> n6 = new List<int>();
                n6.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "東京都"));
                n6.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "茨城県"));
                n6.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "栃木県"));
                n6.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "群馬県"));
                n6.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "埼玉県"));
                n6.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "千葉県"));
                n6.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "神奈川県"));
                n6.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n6.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n6[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n12);
            }
            {
                //中部地方
                n13 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "中部地方");
                List<int> n7 = new List<int>();
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "新潟県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "富山県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "石川県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "福井県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "山梨県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "長野県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "岐阜県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "静岡県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "愛知県"));
                n7.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n7.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n7[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n13);
            }
            {
                //近畿地方
                n14 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "近畿地方");
                List<int> n8 = new List<int>();
                n8.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "京都府"));
                n8.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "大阪府"));
                n8.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "三重県"));
                n8.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "滋賀県"));
                n8.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "兵庫県"));
                n8.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "奈良県"));
                n8.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "和歌山県"));
                n8.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n8.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n8[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n14);
            }
            {
                //中国地方
                n15 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "中国地方");
                List<int> n9 = new List<int>();
                n9.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "鳥取県"));
                n9.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "島根県"));
                n9.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "岡山県"));
                n9.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "広島県"));
                n9.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "山口県"));
                n9.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n9.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n9[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n15);
            }
            {
                //四国地方
                n16 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "四国地方");
                List<int> n20 = new List<int>();
                n20.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "徳島県"));
                n20.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "香川県"));
                n20.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "愛媛県"));
                n20.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "高知県"));
                n20.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n20.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n20[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n16);
            }
            {
                //九州地方
                n17 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "九州地方");
                List<int> n21 = new List<int>();
                n21.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "福岡県"));
                n21.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "佐賀県"));
                n21.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "長崎県"));
                n21.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "大分県"));
                n21.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "熊本県"));
                n21.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "宮崎県"));
                n21.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "鹿児島県"));
                n21.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "沖縄県"));
                n21.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n21.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n21[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n17);
            }
            {
                //全国
                n18 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "全国");
                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    // 全国 sums every real prefecture, including any name that appears in no region
                    // list.
                    for (int k = 0; k < PrefectureCount; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[k].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n18);
            }
            {
                //その他
                int n19 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "その他");
                // その他 is 全国 minus the eight regions on each date, which leaves the prefectures
                // named in no region list. Example: 全国 at 10 on a day and regions summing to 9
                // give その他 1.
                int[] n22 = new int[] { n10, n11, n12, n13, n14, n15, n16, n17 };
                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    NumberOfInfectedPeopleDailyPre2[i] = Data[Ntype[FileType]].Prefecture[n18].NumberOfInfectedPeopleDaily[i];
                    for (int k = 0; k < n22.Length; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] -= Data[Ntype[FileType]].Prefecture[n22[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n19);
            }
        }

        private void InitPrefectureNHK()
        {
            string FileType = "NHK";
            // Builds NHK series from per-prefecture daily counts; each row's count is assigned,
            // not added, to its prefecture and date cell, so if two rows share both the later one
            // wins. Prefectures and regions are built as for JAG, but 全国 comes from the domestic
            // file and その他 from cumulative totals.
            int[,] NumberOfInfectedPeopleDailyPre = new int[Data[Ntype[FileType]].PrefectureName.Length, Data[Ntype[FileType]].DateList.Length];
            for (int i = 0; i < Data[Ntype[FileType]].RealDataPart.Length; i++)
            {
                string[] RealDataline = Data[Ntype[FileType]].RealDataPart[i].Split(',');
                string State = RealDataline[Array.IndexOf(Data[Ntype[FileType]].Header, "都道府県名")];
                // Column names must match the header text exactly, and the daily count cell must
                // parse as an integer or int.Parse throws.
                int PCRCountByDate = int.Parse(RealDataline[Array.IndexOf(Data[Ntype[FileType]].Header, "各地の感染者数_1日ごとの発表数")]);

                string[] DateBefore = RealDataline[Array.IndexOf(Data[Ntype[FileType]].Header, "日付")].Split('/');
                int DateMonth = int.Parse(DateBefore[1]);
                int DateDay = int.Parse(DateBefore[2]);
                int DateYear = int.Parse(DateBefore[0]);
                DateTime Date = new DateTime(DateYear, DateMonth, DateDay);

                int DateIndex = Array.IndexOf(Data[Ntype[FileType]].DateList, Date);
                int PrefectureIndex = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, State);
                NumberOfInfectedPeopleDailyPre[PrefectureIndex, DateIndex] = PCRCountByDate;
            }

            // The ten aggregates are last in PrefectureName, so only the first Length - 10 rows
            // are real prefectures.
            int PrefectureCount = Data[Ntype[FileType]].PrefectureName.Length - 10;
            for (int i = 0; i < PrefectureCount; i++)
            {
                int[] temp = new int[NumberOfInfectedPeopleDailyPre.GetLength(1)];
                for (int j = 0; j < NumberOfInfectedPeopleDailyPre.GetLength(1); j++)
                {
                    temp[j] = NumberOfInfectedPeopleDailyPre[i, j];
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, temp, i);
            }
            {
                //北海道地方
                int n10 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "北海道地方");
                List<int> n4 = new List<int>();
                n4.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "北海道"));
                n4.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n4.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n4[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n10);
            }
            {
                //東北地方
                int n11 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "東北地方");
                List<int> n5 = new List<int>();
                n5.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "青森県"));
                n5.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "岩手県"));
                n5.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "宮城県"));
                n5.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "秋田県"));
                n5.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "山形県"));
                n5.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "福島県"));
                n5.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n5.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n5[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n11);
            }
            {
                //関東地方
                int n12 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "関東地方");
                List<int> n6 = new List<int>();
                n6.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "東京都"));
                n6.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "茨城県"));
                n6.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "栃木県"));
                n6.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "群馬県"));
                n6.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "埼玉県"));
                n6.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "千葉県"));
                n6.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "神奈川県"));
                n6.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n6.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n6[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n12);
            }
            {
                //中部地方
                int n13 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "中部地方");
                List<int> n7 = new List<int>();
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "新潟県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "富山県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "石川県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "福井県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "山梨県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "長野県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "岐阜県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "静岡県"));
                n7.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "愛知県"));
                n7.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n7.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n7[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n13);
            }
            {
                //近畿地方
                int n14 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "近畿地方");
                List<int> n8 = new List<int>();
                n8.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "京都府"));
                n8.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "大阪府"));
                n8.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "三重県"));
                n8.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "滋賀県"));
                n8.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "兵庫県"));
                n8.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "奈良県"));
                n8.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "和歌山県"));
                n8.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n8.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n8[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n14);
            }
            {
                //中国地方
                int n15 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "中国地方");
                List<int> n9 = new List<int>();
                n9.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "鳥取県"));
                n9.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "島根県"));
                n9.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "岡山県"));
                n9.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "広島県"));
                n9.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "山口県"));
                n9.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n9.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n9[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n15);
            }
            {
                //四国地方
                int n16 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "四国地方");
                List<int> n10 = new List<int>();
                n10.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "徳島県"));
                n10.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "香川県"));
                n10.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "愛媛県"));
                n10.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "高知県"));
                n10.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n10.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n10[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n16);
            }
            {
                //九州地方
                int n17 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "九州地方");
                List<int> n11 = new List<int>();
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "福岡県"));
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "佐賀県"));
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "長崎県"));
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "大分県"));
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "熊本県"));
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "宮崎県"));
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "鹿児島県"));
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "沖縄県"));
                n11.RemoveAll(s => s < 0);

                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n11.Count; k++)
                    {
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n11[k]].NumberOfInfectedPeopleDaily[i];
                    }
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n17);
            }
            int n18;
            {
                //全国
                n18 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "全国");
                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                int[] NumberOfInfectedPeopleDailyPre3 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < Data[Ntype[FileType]].RealDataPart2.Length; i++)
                {
                    string[] RealDataline = Data[Ntype[FileType]].RealDataPart2[i].Split(',');
                    int PCRCountByDate = int.Parse(RealDataline[Array.IndexOf(Data[Ntype[FileType]].Header2, "国内の感染者数_1日ごとの発表数")]);

                    string[] DateBefore = RealDataline[Array.IndexOf(Data[Ntype[FileType]].Header2, "日付")].Split('/');
                    int DateMonth = int.Parse(DateBefore[1]);
                    int DateDay = int.Parse(DateBefore[2]);
                    int DateYear = int.Parse(DateBefore[0]);
                    DateTime Date = new DateTime(DateYear, DateMonth, DateDay);

                    int DateIndex = Array.IndexOf(Data[Ntype[FileType]].DateList, Date);
                    NumberOfInfectedPeopleDailyPre3[DateIndex] = PCRCountByDate;
                }
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    NumberOfInfectedPeopleDailyPre2[i] = NumberOfInfectedPeopleDailyPre3[i];
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre2, n18);
            }
            {
                //その他
                int n19 = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "その他");
                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                int[] NumberOfInfectedPeopleDailyPre3 = new int[Data[Ntype[FileType]].DateList.Length];
                int[] NumberOfInfectedPeopleDailyPre4 = new int[Data[Ntype[FileType]].DateList.Length];

                // その他 is derived from cumulative series: the eight regions' cumulative totals are
                // subtracted from 全国's cumulative total, and the remainder is turned back into
                // daily counts.
                List<int> n11 = new List<int>();
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "北海道地方"));
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "東北地方"));
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "関東地方"));
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "中部地方"));
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "近畿地方"));
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "中国地方"));
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "四国地方"));
                n11.Add(Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "九州地方"));
                n11.RemoveAll(s => s < 0);

                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    for (int k = 0; k < n11.Count; k++)
                    {
                        // This reads NumberOfInfectedPeople, the cumulative series, not the daily
                        // series the JAG version sums.
                        NumberOfInfectedPeopleDailyPre2[i] += Data[Ntype[FileType]].Prefecture[n11[k]].NumberOfInfectedPeople[i];
                    }
                }
                for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    NumberOfInfectedPeopleDailyPre3[i] = Data[Ntype[FileType]].Prefecture[n18].NumberOfInfectedPeople[i] - NumberOfInfectedPeopleDailyPre2[i];
                }

                // The first day keeps the remainder itself and each later day gets the rise; a
                // drop leaves its default 0. Example: remainder 5, 7, 6, 9 gives daily 5, 2, 0, 3.
                NumberOfInfectedPeopleDailyPre4[0] = NumberOfInfectedPeopleDailyPre3[0];
                for (int i = 1; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    int diff = NumberOfInfectedPeopleDailyPre3[i] - NumberOfInfectedPeopleDailyPre3[i - 1];
                    if (diff > 0)
                    {
                        NumberOfInfectedPeopleDailyPre4[i] = diff;
                    }
                }

                CalcPrefectureJAGandNHKandMHLW(FileType, NumberOfInfectedPeopleDailyPre4, n19);

            }
        }

        private void InitPrefectureMHLW()
        {
            // Builds one series per header column other than Date: row i supplies day i and cell j
            // + 1 supplies name j, which assumes Date is the first column and the names follow in
            // header order. No aggregates are added; SetTextView looks for a column named ALL
            // among these names.
            string FileType = "MHLW";
            int[,] NumberOfInfectedPeopleDailyPre = new int[Data[Ntype[FileType]].PrefectureName.Length, Data[Ntype[FileType]].DateList.Length];
            for (int i = 0; i < Data[Ntype[FileType]].RealDataPart.Length; i++)
            {
                string[] RealDataline = Data[Ntype[FileType]].RealDataPart[i].Split(',');
                for (int j = 0; j < Data[Ntype[FileType]].PrefectureName.Length; j++)
                {
                    // For a row laid out as Date,A,B, names 0 and 1 get cells 1 and 2.
                    NumberOfInfectedPeopleDailyPre[j, i] = int.Parse(RealDataline[j + 1]);
                }
            }
            for (int i = 0; i < Data[Ntype[FileType]].PrefectureName.Length; i++)
            {
                int[] temp = new int[NumberOfInfectedPeopleDailyPre.GetLength(1)];
                for (int j = 0; j < NumberOfInfectedPeopleDailyPre.GetLength(1); j++)
                {
                    temp[j] = NumberOfInfectedPeopleDailyPre[i, j];
                }
                CalcPrefectureJAGandNHKandMHLW(FileType, temp, i);
            }
        }

        private void InitPrefectureJHU()
        {
            // JHU rows hold cumulative counts per date column; rows of the same country are added
            // together, so a country with several province rows gets their sum. Each country then
            // goes to CalcPrefectureJHU, and World is the per-date sum of every country's
            // cumulative series.
            string FileType = "JHU";
            int[,] NumberOfInfectedPeopleDailyPre = new int[Data[Ntype[FileType]].PrefectureName.Length, Data[Ntype[FileType]].DateList.Length];
            for (int i = 0; i < Data[Ntype[FileType]].RealDataPart.Length; i++)
            {
                string[] RealDataline = Data[Ntype[FileType]].RealDataPart[i].Split(',');
                List<string> jRealDataline = new List<string>();
                jRealDataline.AddRange(RealDataline);

                for (int j = 0; j < jRealDataline.Count; j++)
                {
                    if ((jRealDataline[j] != string.Empty) && (jRealDataline[j].TrimStart()[0] == '\"'))
                    {
                        while (!(jRealDataline[j].TrimEnd()[jRealDataline[j].TrimEnd().Length - 1] == '\"'))
                        {
                            jRealDataline[j] = jRealDataline[j] + "," + jRealDataline[j + 1];
                            jRealDataline.RemoveAt(j + 1);
                        }
                    }
                }

                string State = jRealDataline[Array.IndexOf(Data[Ntype[FileType]].Header, "Country/Region")];
                int PrefectureIndex = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, State);
                for (int j = 0; j < Data[Ntype[FileType]].DateList.Length; j++)
                {
                    // Date j sits at cell j + 4, matching the four non-date columns skipped when
                    // DateList was built; a non-numeric cell makes int.Parse throw.
                    NumberOfInfectedPeopleDailyPre[PrefectureIndex, j] += int.Parse(jRealDataline[j + 4]);
                }
            }

            // World is the last name, so it is left out here and built below from the countries'
            // results, which must exist first.
            int PrefectureCount = Data[Ntype[FileType]].PrefectureName.Length - 1;
            for (int i = 0; i < PrefectureCount; i++)
            {
                int[] temp = new int[NumberOfInfectedPeopleDailyPre.GetLength(1)];
                for (int j = 0; j < NumberOfInfectedPeopleDailyPre.GetLength(1); j++)
                {
                    temp[j] = NumberOfInfectedPeopleDailyPre[i, j];
                }
                CalcPrefectureJHU(temp, i);
            }
            {
                //World
                int WorldIndex = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, "World");
                int[] NumberOfInfectedPeopleDailyPre2 = new int[Data[Ntype[FileType]].DateList.Length];
                for (int i = 0; i < PrefectureCount; i++)
                {
                    for (int j = 0; j < Data[Ntype[FileType]].DateList.Length; j++)
                    {
                        NumberOfInfectedPeopleDailyPre2[j] += Data[Ntype[FileType]].Prefecture[i].NumberOfInfectedPeople[j];
                    }
                }
                CalcPrefectureJHU(NumberOfInfectedPeopleDailyPre2, WorldIndex);
            }

        }

        private void CalcPrefectureJAGandNHKandMHLW(string FileType, int[] NumberOfInfectedPeopleDailyPre, int m)
        {
            // Turns a daily count series into the Prefecture stored at index m, the same index as
            // its name in PrefectureName, which is why lookups by name can index Prefecture
            // directly. It derives cumulative counts, days since the first case and seven-day
            // growth figures.
            string Name = Data[Ntype[FileType]].PrefectureName[m];
            string NameSub = "";
            int[] NumberOfDaysElapsedFromFirst = new int[Data[Ntype[FileType]].DateList.Length];
            int[] NumberOfInfectedPeople = new int[Data[Ntype[FileType]].DateList.Length];
            double[] IncreaseSpeedOfInfectedByTotal = new double[Data[Ntype[FileType]].DateList.Length];
            double[] IncreaseSpeedOfInfected = new double[Data[Ntype[FileType]].DateList.Length];
            DateTime StartDate = new DateTime(2050, 1, 1);
            // Cumulative counts are a running sum: daily 2, 0, 3 gives 2, 2, 5.
            NumberOfInfectedPeople[0] = NumberOfInfectedPeopleDailyPre[0];
            for (int i = 1; i < Data[Ntype[FileType]].DateList.Length; i++)
            {
                NumberOfInfectedPeople[i] = NumberOfInfectedPeople[i - 1] + NumberOfInfectedPeopleDailyPre[i];
            }
            // StartDate is DateList[0] when the first cumulative count is positive, otherwise the
            // first date i + 1 whose count is nonzero after a zero at i. If counts stay 0, or
            // there is a single date so the loop body never runs, StartDate keeps its initial
            // value.
            for (int i = 0; i < Data[Ntype[FileType]].DateList.Length - 1; i++)
            {
                if (NumberOfInfectedPeople[0] > 0)
                {
                    StartDate = Data[Ntype[FileType]].DateList[0];
                    break;
                }
                if ((NumberOfInfectedPeople[i] == 0) && (NumberOfInfectedPeople[(i + 1)] != 0))
                {
                    StartDate = Data[Ntype[FileType]].DateList[(i + 1)];
                    break;
                }
            }
            // Dates before StartDate keep 0. Example: consecutive dates with cumulative 0, 3, 3, 5
            // start on the second date and give elapsed days 0, 0, 1, 2.
            for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
            {
                int Diff_from_1stday = (int)(Data[Ntype[FileType]].DateList[i] - StartDate).TotalDays;
                if (Diff_from_1stday >= 0)
                {
                    NumberOfDaysElapsedFromFirst[i] = Diff_from_1stday;
                }
            }
            // The window reaches seven entries back and is used only when those entries are
            // exactly seven calendar days apart, so a gap in DateList leaves that point at 0;
            // indexes 0 to 6 always stay 0.
            int days = 7;
            {
                for (int i = days; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    double diffday = (Data[Ntype[FileType]].DateList[i] - Data[Ntype[FileType]].DateList[i - days]).TotalDays;
                    double diffnum = NumberOfInfectedPeople[i] - NumberOfInfectedPeople[i - days];
                    // IncreaseSpeedOfInfected[i] is still 0 when tested, so the test passes
                    // whenever cumulative[i] is nonzero. Speed is the seven-day rise and the ratio
                    // is cumulative[i] over cumulative[i - 7], or 0 when that is 0. Example: 150
                    // now and 100 a week earlier give speed 50 and ratio 1.5.
                    if ((diffday == days) && (NumberOfInfectedPeople[i] - IncreaseSpeedOfInfected[i] != 0))
                    {
                        IncreaseSpeedOfInfected[i] = diffnum;
                        IncreaseSpeedOfInfectedByTotal[i] = (NumberOfInfectedPeople[i] - IncreaseSpeedOfInfected[i] == 0) ? 0 : NumberOfInfectedPeople[i] / (NumberOfInfectedPeople[i] - IncreaseSpeedOfInfected[i]);
                    }
                }
            }

            Data[Ntype[FileType]].Prefecture[m] = new Prefecture(Name, NameSub, NumberOfDaysElapsedFromFirst, NumberOfInfectedPeople, NumberOfInfectedPeopleDailyPre, IncreaseSpeedOfInfected, IncreaseSpeedOfInfectedByTotal);
        }

        private void CalcPrefectureJHU(int[] NumberOfInfectedPeople, int m)
        {
            // Same steps as CalcPrefectureJAGandNHKandMHLW, but the input is already cumulative,
            // so the daily series is derived from it instead of the reverse.
            string FileType = "JHU";
            string Name = Data[Ntype[FileType]].PrefectureName[m];
            string NameSub = "";
            int[] NumberOfDaysElapsedFromFirst = new int[Data[Ntype[FileType]].DateList.Length];
            int[] NumberOfInfectedPeopleDailyPre = new int[Data[Ntype[FileType]].DateList.Length];
            double[] IncreaseSpeedOfInfected = new double[Data[Ntype[FileType]].DateList.Length];
            double[] IncreaseSpeedOfInfectedByTotal = new double[Data[Ntype[FileType]].DateList.Length];
            DateTime StartDate = new DateTime(2050, 1, 1);

            //NumberOfInfectedPeopleDaily
            NumberOfInfectedPeopleDailyPre[0] = NumberOfInfectedPeople[0];
            // Daily counts are the positive day-to-day rises and a fall leaves 0. Example:
            // cumulative 10, 12, 11, 15 gives daily 10, 2, 0, 4.
            for (int i = 1; i < Data[Ntype[FileType]].DateList.Length; i++)
            {
                int diff = NumberOfInfectedPeople[i] - NumberOfInfectedPeople[i - 1];
                if (diff > 0)
                {
                    NumberOfInfectedPeopleDailyPre[i] = diff;
                }
            }

            //NumberOfDaysElapsedFromFirst
            for (int i = 0; i < Data[Ntype[FileType]].DateList.Length - 1; i++)
            {
                if (NumberOfInfectedPeople[0] > 0)
                {
                    StartDate = Data[Ntype[FileType]].DateList[0];
                    break;
                }
                if ((NumberOfInfectedPeople[i] == 0) && (NumberOfInfectedPeople[(i + 1)] != 0))
                {
                    StartDate = Data[Ntype[FileType]].DateList[(i + 1)];
                    break;
                }
            }
            for (int i = 0; i < Data[Ntype[FileType]].DateList.Length; i++)
            {
                int Diff_from_1stday = (int)(Data[Ntype[FileType]].DateList[i] - StartDate).TotalDays;
                if (Diff_from_1stday >= 0)
                {
                    NumberOfDaysElapsedFromFirst[i] = Diff_from_1stday;
                }
            }

            //IncreaseSpeedOfInfected etc.
            int days = 7;
            {
                for (int i = days; i < Data[Ntype[FileType]].DateList.Length; i++)
                {
                    double diffday = (Data[Ntype[FileType]].DateList[i] - Data[Ntype[FileType]].DateList[i - days]).TotalDays;
                    double diffnum = NumberOfInfectedPeople[i] - NumberOfInfectedPeople[i - days];
                    if ((diffday == days) && (NumberOfInfectedPeople[i] - IncreaseSpeedOfInfected[i] != 0))
                    {
                        IncreaseSpeedOfInfected[i] = diffnum;
                        IncreaseSpeedOfInfectedByTotal[i] = (NumberOfInfectedPeople[i] - IncreaseSpeedOfInfected[i] == 0) ? 0 : NumberOfInfectedPeople[i] / (NumberOfInfectedPeople[i] - IncreaseSpeedOfInfected[i]);
                    }
                }
            }
            Data[Ntype[FileType]].Prefecture[m] = new Prefecture(Name, NameSub, NumberOfDaysElapsedFromFirst, NumberOfInfectedPeople, NumberOfInfectedPeopleDailyPre, IncreaseSpeedOfInfected, IncreaseSpeedOfInfectedByTotal);
        }

        private void SetOutputNumber(string FileType)
        {
            //OutputOrder_Name
            List<string> PrefectureName_OutOrder = new List<string>();

            // Builds the row order for the current spinner and checkbox settings and stores it as
            // names in OutputOrder and as Prefecture indexes in OutputOrderNumber. It needs at
            // least two dates, since it reads the last and previous entries.
            string[] Temp_Name = new string[Data[Ntype[FileType]].Prefecture.Length];
            double[] Temp_Value = new double[Data[Ntype[FileType]].Prefecture.Length];
            int LastDateIndex = Data[Ntype[FileType]].DateList.Length - 1;
            int PreviousDateIndex = Data[Ntype[FileType]].DateList.Length - 2;

            Spinner spinner = FindViewById<Spinner>(Resource.Id.sortSpinner);
            Spinner spinner2 = FindViewById<Spinner>(Resource.Id.upDownSpinner);
            // The spinner texts are matched against the literal labels below; a label that matches
            // no case leaves the names in Temp_Name null.
            string spinnerText = spinner.SelectedItem.ToString();
            string spinner2Text = spinner2.SelectedItem.ToString();

            CheckBox QualifyNumberCheckBox = FindViewById<CheckBox>(Resource.Id.QualifyNumberCheckBox);
            CheckBox QualifyNumberCheckBox2 = FindViewById<CheckBox>(Resource.Id.QualifyNumberCheckBox2);
            EditText QualifyNumberText = FindViewById<EditText>(Resource.Id.QualifyNumberText);
            int QualifyNumber = 0;

            // The value per row: cumulative total, growth ratio or daily count at the last date,
            // or the daily count at the previous date; sorting by name uses no value.
            switch (spinnerText)
            {
                case "感染者数累計":
                    for (int j = 0; j < Data[Ntype[FileType]].Prefecture.Length; j++)
                    {
                        Temp_Name[j] = Data[Ntype[FileType]].Prefecture[j].Name;
                        Temp_Value[j] = Data[Ntype[FileType]].Prefecture[j].NumberOfInfectedPeople[LastDateIndex];
                    }
                    break;
                case "感染者数増加速度":
                    for (int j = 0; j < Data[Ntype[FileType]].Prefecture.Length; j++)
                    {
                        Temp_Name[j] = Data[Ntype[FileType]].Prefecture[j].Name;
                        Temp_Value[j] = Data[Ntype[FileType]].Prefecture[j].IncreaseSpeedOfInfectedByTotal[LastDateIndex];
                    }
                    break;
                case "当日の新規感染者数":
                    for (int j = 0; j < Data[Ntype[FileType]].Prefecture.Length; j++)
                    {
                        Temp_Name[j] = Data[Ntype[FileType]].Prefecture[j].Name;
                        Temp_Value[j] = Data[Ntype[FileType]].Prefecture[j].NumberOfInfectedPeopleDaily[LastDateIndex];
                    }
                    break;
                case "前回の新規感染者数":
                    for (int j = 0; j < Data[Ntype[FileType]].Prefecture.Length; j++)
                    {
                        Temp_Name[j] = Data[Ntype[FileType]].Prefecture[j].Name;
                        Temp_Value[j] = Data[Ntype[FileType]].Prefecture[j].NumberOfInfectedPeopleDaily[PreviousDateIndex];
                    }
                    break;
                case "名前":
                    for (int j = 0; j < Data[Ntype[FileType]].Prefecture.Length; j++)
                    {
                        Temp_Name[j] = Data[Ntype[FileType]].Prefecture[j].Name;
                    }
                    break;
            }

            if (spinnerText != "名前")
            {
                switch (spinner2Text)
                {
                    case "降順":
                        // An exchange sort that swaps names together with values, so Temp_Name
                        // stays paired with Temp_Value; each pass brings the largest remaining
                        // value to position j, and ties have no fixed order.
                        for (int j = 0; j < Data[Ntype[FileType]].Prefecture.Length; j++)
                        {
                            for (int k = j + 1; k < Data[Ntype[FileType]].Prefecture.Length; k++)
                            {
                                if (Temp_Value[j] < Temp_Value[k])
                                {
                                    double Temp_Value_Changer = Temp_Value[j];
                                    Temp_Value[j] = Temp_Value[k];
                                    Temp_Value[k] = Temp_Value_Changer;
                                    string Temp_Name_Changer = Temp_Name[j];
                                    Temp_Name[j] = Temp_Name[k];
                                    Temp_Name[k] = Temp_Name_Changer;
                                }
                            }
                        }
                        break;
                    case "昇順":
                        for (int j = 0; j < Data[Ntype[FileType]].Prefecture.Length; j++)
                        {
                            for (int k = j + 1; k < Data[Ntype[FileType]].Prefecture.Length; k++)
                            {
                                // Same exchange sort with the comparison reversed, bringing the
                                // smallest remaining value to position j.
                                if (Temp_Value[j] > Temp_Value[k])
                                {
                                    double Temp_Value_Changer = Temp_Value[j];
                                    Temp_Value[j] = Temp_Value[k];
                                    Temp_Value[k] = Temp_Value_Changer;
                                    string Temp_Name_Changer = Temp_Name[j];
                                    Temp_Name[j] = Temp_Name[k];
                                    Temp_Name[k] = Temp_Name_Changer;
                                }
                            }
                        }
                        break;
                }
                for (int j = 0; j < Data[Ntype[FileType]].Prefecture.Length; j++)
                {
                    PrefectureName_OutOrder.Add(Temp_Name[j]);
                }
            }
            else if (spinnerText == "名前")
            {
                // Names are sorted by Array.Sort with the default string comparer in ascending
                // order and reversed for descending.
                Array.Sort(Temp_Name);
                if (spinner2Text == "降順")
                {
                    Array.Reverse(Temp_Name);
                }
                for (int j = 0; j < Data[Ntype[FileType]].Prefecture.Length; j++)
                {
                    PrefectureName_OutOrder.Add(Temp_Name[j]);
                }
            }
            FindViewById<TextView>(Resource.Id.CommentText).Text = "";

            // Threshold filter: an empty box means 0, so nothing is removed, and text that is not
            // an integer shows the parse error and returns before OutputOrder is written, leaving
            // the previous order in place.
            if (QualifyNumberCheckBox2.Checked)
            {
                try
                {
                    if (QualifyNumberText.Text == null || QualifyNumberText.Text.Length == 0)
                    {
                        QualifyNumber = 0;
                    }
                    else
                    {
                        QualifyNumber = int.Parse(QualifyNumberText.Text);
                    }
                }
                catch (Exception f)
                {
                    FindViewById<TextView>(Resource.Id.CommentText).Text = f.Message;
                    return;
                }
                List<string> RemoveName = new List<string>();
                for (int j = 0; j < PrefectureName_OutOrder.Count; j++)
                {
                    string PrefectureName = PrefectureName_OutOrder[j];
                    int PrefectureIndex = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, PrefectureName);
                    int Temp_Value2 = Data[Ntype[FileType]].Prefecture[PrefectureIndex].NumberOfInfectedPeople[LastDateIndex];

                    // Rows whose cumulative total at the last date is below the threshold are
                    // dropped: with 100, a row at 99 goes and a row at 100 stays.
                    if (Temp_Value2 < QualifyNumber)
                    {
                        RemoveName.Add(PrefectureName);
                    }
                }
                PrefectureName_OutOrder.RemoveAll(RemoveName.Contains);
            }

            // After sorting and filtering, JAG and NHK always put 全国, the eight regions and その他 at
            // the top in a fixed order, even if the threshold removed them, and JHU puts World
            // first. MHLW rows stay where sorting left them.
            switch (FileType)
            {
                case "JAG":
                    PrefectureName_OutOrder.RemoveAll(s => (s == "北海道地方" || s == "東北地方" || s == "関東地方" || s == "中部地方" || s == "近畿地方" || s == "中国地方" || s == "四国地方" || s == "九州地方" || s == "全国" || s == "その他"));
                    PrefectureName_OutOrder.Insert(0, "全国");
                    PrefectureName_OutOrder.Insert(1, "北海道地方");
                    PrefectureName_OutOrder.Insert(2, "東北地方");
                    PrefectureName_OutOrder.Insert(3, "関東地方");
                    PrefectureName_OutOrder.Insert(4, "中部地方");
                    PrefectureName_OutOrder.Insert(5, "近畿地方");
                    PrefectureName_OutOrder.Insert(6, "中国地方");
                    PrefectureName_OutOrder.Insert(7, "四国地方");
                    PrefectureName_OutOrder.Insert(8, "九州地方");
                    PrefectureName_OutOrder.Insert(9, "その他");
                    break;
                case "JHU":
                    PrefectureName_OutOrder.RemoveAll(s => s == "World");
                    PrefectureName_OutOrder.Insert(0, "World");
                    break;
                case "NHK":
                    PrefectureName_OutOrder.RemoveAll(s => (s == "北海道地方" || s == "東北地方" || s == "関東地方" || s == "中部地方" || s == "近畿地方" || s == "中国地方" || s == "四国地方" || s == "九州地方" || s == "全国" || s == "その他"));
                    PrefectureName_OutOrder.Insert(0, "全国");
                    PrefectureName_OutOrder.Insert(1, "北海道地方");
                    PrefectureName_OutOrder.Insert(2, "東北地方");
                    PrefectureName_OutOrder.Insert(3, "関東地方");
                    PrefectureName_OutOrder.Insert(4, "中部地方");
                    PrefectureName_OutOrder.Insert(5, "近畿地方");
                    PrefectureName_OutOrder.Insert(6, "中国地方");
                    PrefectureName_OutOrder.Insert(7, "四国地方");
                    PrefectureName_OutOrder.Insert(8, "九州地方");
                    PrefectureName_OutOrder.Insert(9, "その他");
                    break;
                case "MHLW":
                    break;
            }

            if (QualifyNumberCheckBox.Checked)
            {
                // This checkbox removes every aggregate row, including MHLW's ALL and JHU's World,
                // so only real rows remain.
                PrefectureName_OutOrder.RemoveAll(s => (s == "北海道地方" || s == "東北地方" || s == "関東地方" || s == "中部地方" || s == "近畿地方" || s == "中国地方" || s == "四国地方" || s == "九州地方" || s == "全国" || s == "その他" || s == "ALL" || s == "World"));
            }

            Data[Ntype[FileType]].OutputOrder = PrefectureName_OutOrder.ToArray();
            // OutputOrderNumber maps each shown name back to its PrefectureName index, which
            // OutputListView uses to read Prefecture.
            int[] OutputOrderNumber = new int[Data[Ntype[FileType]].OutputOrder.Length];
            for (int j = 0; j < Data[Ntype[FileType]].OutputOrder.Length; j++)
            {
                OutputOrderNumber[j] = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, Data[Ntype[FileType]].OutputOrder[j]);
            }
            Data[Ntype[FileType]].OutputOrderNumber = OutputOrderNumber;
        }

        private void SetTextView(string FileType)
        {
            // Fills one summary panel with the latest date and the cumulative count of the
            // source's total row at that date. JHU writes to the second pair of views; the other
            // sources share the first pair.
            int LastDateIndex = Data[Ntype[FileType]].DateList.Length - 1;

            TextView TextView_CenterDate = FindViewById<TextView>(Resource.Id.TextView_CenterDate);
            TextView TextView_InfectedTotal = FindViewById<TextView>(Resource.Id.TextView_InfectedTotal);

            string PrefName = "";
            switch (FileType)
            {
                case "MHLW":
                    TextView_CenterDate = FindViewById<TextView>(Resource.Id.TextView_CenterDate);
                    TextView_InfectedTotal = FindViewById<TextView>(Resource.Id.TextView_InfectedTotal);
                    PrefName = "ALL";
                    break;

                case "JAG":
                    TextView_CenterDate = FindViewById<TextView>(Resource.Id.TextView_CenterDate);
                    TextView_InfectedTotal = FindViewById<TextView>(Resource.Id.TextView_InfectedTotal);
                    PrefName = "全国";
                    break;

                case "NHK":
                    TextView_CenterDate = FindViewById<TextView>(Resource.Id.TextView_CenterDate);
                    TextView_InfectedTotal = FindViewById<TextView>(Resource.Id.TextView_InfectedTotal);
                    PrefName = "全国";
                    break;

                case "JHU":
                    TextView_CenterDate = FindViewById<TextView>(Resource.Id.TextView_CenterDate2);
                    TextView_InfectedTotal = FindViewById<TextView>(Resource.Id.TextView_InfectedTotal2);
                    PrefName = "World";
                    break;
            }

            TextView_CenterDate.Text = Data[Ntype[FileType]].DateList[LastDateIndex].ToShortDateString();

            // The total row is ALL for MHLW, 全国 for JAG and NHK and World for JHU; if that name is
            // missing, IndexOf returns -1 and the Prefecture lookup throws.
            int PrefectureIndex = Array.IndexOf(Data[Ntype[FileType]].PrefectureName, PrefName);
            TextView_InfectedTotal.Text = Data[Ntype[FileType]].Prefecture[PrefectureIndex].NumberOfInfectedPeople[LastDateIndex].ToString() + " [人]";
        }

        private string GetFileType()
        {
            // Reads the checked source button's text: Japan and World map to JPN and WLD, and any
            // other text is returned as is, so it must itself be an Ntype key. A button must be
            // checked for the view lookup to find one.
            RadioGroup _radioGroup = (RadioGroup)FindViewById(Resource.Id.SourceRadioGroup);
            int id = _radioGroup.CheckedRadioButtonId;
            RadioButton _radioButton = (RadioButton)FindViewById(id);
            string FileType = _radioButton.Text;

            if (FileType == "Japan")
            {
                FileType = JPN;
            }
            else if (FileType == "World")
            {
                FileType = WLD;
            }

            return FileType;
        }

        private void OutputListView(string FileType)
        {
            // Rebuilds the list from OutputOrder with one row per entry: name, cumulative total at
            // the last date, daily counts for the previous and last date, and growth ratio at the
            // last date. SetOutputNumber must have run for this source first, and at least two
            // dates are needed.
            int LastDateIndex = Data[Ntype[FileType]].DateList.Length - 1;
            int PreviousDateIndex = Data[Ntype[FileType]].DateList.Length - 2;
            ListView ListViewTable = FindViewById<ListView>(Resource.Id.ListViewTable);


            List<TableItem> TableItem = new List<TableItem>();
            // The list is emptied first, then the new adapter replaces the old one.
            ClearListView();
            for (int i = 0; i < Data[Ntype[FileType]].OutputOrderNumber.Length; i++)
            {
                // Rows are added in OutputOrder's order, which keeps ListView_Click's position
                // lookup valid.
                int PrefectureIndex = Data[Ntype[FileType]].OutputOrderNumber[i];
                TableItem.Add(new TableItem()
                {
                    PrefectureName = Data[Ntype[FileType]].OutputOrder[i],
                    InfectedTotal = Data[Ntype[FileType]].Prefecture[PrefectureIndex].NumberOfInfectedPeople[LastDateIndex],
                    DailyPre = Data[Ntype[FileType]].Prefecture[PrefectureIndex].NumberOfInfectedPeopleDaily[PreviousDateIndex],
                    Daily = Data[Ntype[FileType]].Prefecture[PrefectureIndex].NumberOfInfectedPeopleDaily[LastDateIndex],
                    InfectedSpeed = Data[Ntype[FileType]].Prefecture[PrefectureIndex].IncreaseSpeedOfInfectedByTotal[LastDateIndex]
                });

            }
            CustomListAdapter adapter = new CustomListAdapter(this, TableItem);
            ListViewTable.Adapter = adapter;
        }

        private void ShowProgressJPN(int value)
        {
            // Looks the Japan bar up on each call; since it touches a view it must run on the UI
            // thread.
            var progressBar = FindViewById<ProgressBar>(Resource.Id.JPNProgress);
            progressBar.Progress = value;
        }
        private void ShowProgressWLD(int value)
        {
            // Same as ShowProgressJPN, for the World bar.
            var progressBar = FindViewById<ProgressBar>(Resource.Id.WLDProgress);
            progressBar.Progress = value;
        }

        private void ClearTextSummary(string FileType)
        {
            // Writes the "***" placeholder to one summary panel and to the selection label; JPN's
            // key selects the first pair of views, WLD's key the second, and any other key falls
            // back to the first pair. ButtonGraph_Click treats "***" in the selection label as no
            // choice.
            TextView TextView_CenterDate = FindViewById<TextView>(Resource.Id.TextView_CenterDate);
            TextView TextView_InfectedTotal = FindViewById<TextView>(Resource.Id.TextView_InfectedTotal);
            TextView ListViewSelect = FindViewById<TextView>(Resource.Id.ListViewSelect);


            if (FileType == JPN)
            {
                TextView_CenterDate = FindViewById<TextView>(Resource.Id.TextView_CenterDate);
                TextView_InfectedTotal = FindViewById<TextView>(Resource.Id.TextView_InfectedTotal);
            }
            else if (FileType == WLD)
            {
                TextView_CenterDate = FindViewById<TextView>(Resource.Id.TextView_CenterDate2);
                TextView_InfectedTotal = FindViewById<TextView>(Resource.Id.TextView_InfectedTotal2);
            }
            TextView_CenterDate.Text = "***";
            TextView_InfectedTotal.Text = "***";
            ListViewSelect.Text = "***";

        }

        private void ClearTextComment()
        {
            // Resets the selection label to the placeholder and blanks the comment line used for
            // error messages.
            TextView ListViewSelect = FindViewById<TextView>(Resource.Id.ListViewSelect);
            TextView Comment = FindViewById<TextView>(Resource.Id.CommentText);
            ListViewSelect.Text = "***";
            Comment.Text = "";
        }

        private void ClearListView()
        {
            // Empties the list by binding an adapter over an empty item list.
            ListView ListViewTable = FindViewById<ListView>(Resource.Id.ListViewTable);
            List<TableItem> TableItem = new List<TableItem>();
            CustomListAdapter adapter = new CustomListAdapter(this, TableItem);
            ListViewTable.Adapter = adapter;
        }
    }
}
