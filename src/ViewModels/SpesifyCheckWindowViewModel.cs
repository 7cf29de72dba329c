/*
 * Checks DXF drawings against one section of a specification file and writes the findings to logs.
 * The user picks a specification, adds target drawings, and CheckStartCommand runs DoSpecifyCheck
 * on a worker task. For each target, DoSpecifyCheck loads the drawing with netDxf and runs the
 * frame, layer, origin, dimension, line, style, font, bounds and insert checks. Each check appends
 * CSV rows to the shared _errorDic or _warnDic and adds handles to a shared list. Flagged entities
 * then go to a reduced DXF, the rows to a CSV, and one summary log covers the run, while
 * IsChecking locks the other commands and StopCommand clears it to end the loop.
 */
using DXFCK.Model;
using DXFCK.Util;
using DXFCK.Views;
using netDxf;
using netDxf.Blocks;
using netDxf.Collections;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Trace = netDxf.Entities.Trace;

namespace DXFCK.ViewModels
{
    /// <summary>
    /// Spesify Checker ViewModelクラス
    /// </summary>
    public class SpesifyCheckWindowViewModel : BindableBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpesifyCheckWindowViewModel()
        {
            // Runs when the view loads. Because the lambda is async, Execute returns at the await,
            // and the rest runs half a second later on the continuation. The saved log folder is
            // restored first. Then the specification dialog opens, and that dialog can itself
            // chain into the file picker when no drawing has been added yet.
            LoadedCommand = new DelegateCommand(async () =>
            {
                // Starts from an idle state. The IsChecking setter re-evaluates every command's
                // CanExecute before the first dialog appears.
                IsChecking = false;
                // Goes through the LogFolder property rather than the field. The setter therefore
                // raises ShowAddDxfCommand's CanExecute and writes the same value back to the
                // application settings.
                LogFolder = DXFCK.Properties.Settings.Default.LogFolder;
                // The half-second wait happens on the async continuation, so the UI thread is not
                // blocked while it elapses.
                await Task.Delay(500);
                ShowSpecificationCommand.Execute();
            },
            () => true);
        }

        #region SpesifyCheckMethod

        const double THRESHOLD = 0.00001;   // 閾値
        /// <summary>
        /// Slack in drawing units added around the frame rectangle in every CheckFrame comparison.
        /// With origin (0,0) and a 420 × 297 frame, a point at x = 420.8 is accepted and one at x =
        /// 421.2 is reported as outside.
        /// </summary>
        const double TOLERANCE = 1.0;       // 枠外判定の余裕値
        /// <summary>
        /// UCS table of the drawing loaded most recently. It is replaced for every target that
        /// loads successfully and is left as it was when a load fails.
        /// </summary>
        UCSs _uCSs = null;

        /// <summary>
        /// 検査実処理
        /// </summary>
        void DoSpecifyCheck()
        {
            // Drops results kept from a previous run before this one starts.
            CheckResultList.Clear();
            // Setting this true disables every command except StopCommand through the setter. The
            // layer loop and the file loop below poll it to learn whether the user asked to stop.
            IsChecking = true;

            Assembly assembly = Assembly.GetExecutingAssembly();
            // Executable version, written into the header of every target's summary section and
            // CSV section.
            string exeVersion = assembly.GetName().Version.ToString();

            string logFolder = DXFCK.Properties.Settings.Default.LogFolder;
            // Run timestamp shared by all outputs of this run: the summary log and each target's
            // Log-<stamp>-<name>.dxf and .csv, so files from one run sort together. A run started
            // at 14:05:09 gets a stamp ending in -140509.
            string logFilePath = DateTime.Now.ToString("yyyyMMdd-HHmmss");
            // Summary log for the whole run, written with Shift_JIS encoding once, after the last
            // target has been processed or the run has been stopped.
            var log = new DXFCK.Util.Log(Path.Combine(logFolder, logFilePath + ".log"), true, Encoding.GetEncoding("shift_jis"));

            // Called once per run, before any target is processed, so every target in the run sees
            // the same option data.
            Option.Instance.LoadData();

            StringBuilder stringBuilder = new StringBuilder();
            // Collects the summary text for every target in turn. Its first line carries the start
            // time and the inspector name taken from the settings, separated by a run of tabs.
            stringBuilder.AppendLine(string.Format("{0}\t\t\t\t\t\t\t\t\t\t\t点検者:{1}", TimeStamp.hhmmss_week_YYMMDD, DXFCK.Properties.Settings.Default.selectedStaff));

            // チェックリストアップされたファイル分繰り返し
            for (int iDxfList = 0; iDxfList < DxfList.Count; iDxfList++)
            {
                // Selecting the current target in the grid lets the view follow the run file by
                // file. Both properties are assigned from the worker task.
                DxfTarget target = DxfList[iDxfList];
                IsGridViewSelected = true;
                SelectedDxf = target;

                stringBuilder.AppendLine("--------------------------------------------------------------------------------");
                // Each target's summary section opens with a separator and the quoted drawing
                // path.
                stringBuilder.AppendLine(string.Format("{0}\tstart: \"{1}\"", TimeStamp.hhmmss, target.TargetFilePath));
                // 検査結果を入れるための辞書を初期化
                _errorDic.Clear();
                // Both dictionaries are fields shared with every Check method. Clearing them here
                // keeps the counts and CSV rows scoped to the current target.
                _warnDic.Clear();

                // A failure anywhere while processing this target is caught by the matching catch
                // and shown to the user. The loop then moves on to the next target unless a stop
                // was requested.
                try
                {
                    // Per-target CSV text. It repeats the header, adds the inspector and the
                    // option flags, and is written to the CSV file only when the target has
                    // findings.
                    StringBuilder sb1 = new StringBuilder();

                    // 検査でエラーとなったオブジェクト（←通る線がひとつでもエラーになる場合のみ循環参照気味で無限ループになるため対策）のハンドルを格納するためのVAR
                    List<string> errorHandles = new List<string>();
                    // Passed to CheckFrame as its warning-handle list. That list receives handles
                    // from the visibility, blank-text and normal-vector warnings.
                    List<string> outPutList = new List<string>();

                    // Output names combine the run stamp and the drawing's base name. A target
                    // named plan.dxf gives Log-<stamp>-plan.dxf here and Log-<stamp>-plan.csv on
                    // the next line, both in the log folder.
                    string dxfFileName = Path.Combine(logFolder, string.Format("{0}-{1}-{2}.dxf", @"Log", logFilePath, Path.GetFileNameWithoutExtension(target.TargetFilePath)));
                    string csvFileName = Path.Combine(logFolder, string.Format("{0}-{1}-{2}.csv", @"Log", logFilePath, Path.GetFileNameWithoutExtension(target.TargetFilePath)));

                    // 仕様ファイルのことを記したクラスをインスタンスする
                    var specContent = new SpecContent(target.SpecFilePath);

                    // 仕様ファイルから読み取った検査メソッドの情報をクラスに収納[選択した仕様]
                    var specs = specContent.SpecDic[target.Section];
                    // ログの準備
                    var logCSV = new Log(csvFileName, true, Encoding.GetEncoding("shift_jis"));

                    // Message is bound to the status text. Each stage of the target updates it,
                    // ending with the finish message.
                    Message = string.Format("{0}: Load ... DXF File", target.FileName);
                    // 検査対象のDXFファイルを開く
                    DxfDocument doc = null;

                    // Starts as Unknown so that the version name and value in the header can still
                    // be produced when loading fails.
                    DxfVersion version = DxfVersion.Unknown;
                    // Reset for every target, so a failure on one drawing does not carry over to
                    // the next.
                    IsDXF_Error = false;
                    // Any load failure is swallowed and recorded in IsDXF_Error. The header is
                    // still written, and the target is skipped right after it.
                    try
                    {
                        // dxfファイルを開く
                        doc = DxfDocument.Load(target.TargetFilePath);
                        // The drawing's AcadVer header variable feeds the version line of both
                        // headers.
                        version = doc.DrawingVariables.AcadVer;
                        _uCSs = doc.UCSs;
                    }
                    catch (Exception)
                    {
                        IsDXF_Error = true;
                    }

                    // Both the readable name and the StringValueAttribute value of the version go
                    // into the header. After a failed load they describe DxfVersion.Unknown.
                    string version_name = version.ToName();
                    string version_Value = version.GetAttribute<StringValueAttribute>().Value;

                    // The same header block goes to the summary here and to the per-target CSV
                    // below. The CSV copy also carries the inspector and the option flags.
                    stringBuilder.AppendLine(string.Format("\tDXFCK_C#.EXE_VER = {0}", exeVersion));
                    stringBuilder.AppendLine(string.Format("\tDXFCK_VER = {0}[{1}]", version_Value, version_name));
                    stringBuilder.AppendLine(string.Format("\t図面検査仕様 = \"{0}\" / {1}", target.SpecFilePath, target.Section));
                    stringBuilder.AppendLine(string.Format("\tLog(図面ﾌｧｲﾙ) = \"{0}\"", dxfFileName));
                    stringBuilder.AppendLine(string.Format("\tLog(管理ﾌｧｲﾙ) = \"{0}\"", csvFileName));
                    stringBuilder.AppendLine(string.Format("\tDate = {0}", TimeStamp.yyyyMMdd_hhmmss));

                    sb1.AppendLine(string.Format("\tDXFCK.EXE_VER = {0}", exeVersion));
                    sb1.AppendLine(string.Format("\tDXFCK_VER = {0}[{1}]", version_Value, version_name));
                    sb1.AppendLine(string.Format("\t図面検査仕様 = \"{0}\" / {1}", target.SpecFilePath, target.Section));
                    sb1.AppendLine(string.Format("\tLog(図面ﾌｧｲﾙ) = \"{0}\"", dxfFileName));
                    sb1.AppendLine(string.Format("\tLog(管理ﾌｧｲﾙ) = \"{0}\"", csvFileName));
                    sb1.AppendLine(string.Format("\tDate = {0}", TimeStamp.yyyyMMdd_hhmmss));
                    sb1.AppendLine(string.Format("\t点検者 = {0}", DXFCK.Properties.Settings.Default.selectedStaff));
                    // The option flags are echoed so that a reader of the CSV knows which settings
                    // were in force for this target.
                    sb1.AppendLine(string.Format("枠外検査 = {0}", (DXFCK.Properties.Settings.Default.useCheckFrameError ? "する(図枠画層のみ表示しない)" : "しない")));
                    sb1.AppendLine(string.Format("線の太さ検査 = {0}", (DXFCK.Properties.Settings.Default.useChekLineWidth ? "する" : "しない")));
                    sb1.AppendLine(string.Format("BYLAYERの使用 = {0}", (DXFCK.Properties.Settings.Default.useByLayer ? "ｴﾗｰとしない" : "ｴﾗｰとする")));
                    // useByBlock works the same way for BYBLOCK linetypes. When it is false,
                    // CheckByBlock also reports every insert on a specified layer.
                    sb1.AppendLine(string.Format("BYBLOCKの使用 = {0}", (DXFCK.Properties.Settings.Default.useByBlock ? "ｴﾗｰとしない" : "ｴﾗｰとする")));

                    // Console trace of the specification file and section in use for this target.
                    Console.WriteLine("CheckSpec: {0}/{1}", target.SpecFilePath, target.Section);

                    // A drawing that failed to load gets only a note in both builders. continue
                    // then jumps to the next target, so no DXF or CSV is written for it, and the
                    // stop check at the bottom of the loop is skipped for this target.
                    if (IsDXF_Error)
                    {
                        stringBuilder.AppendLine("--------------------------------------------------------------------------------");
                        sb1.AppendLine("--------------------------------------------------------------------------------");
                        string text = "Find - Error / - Warning";
                        stringBuilder.AppendLine(string.Format("{0} **********   {1}", TimeStamp.hhmmss, text));
                        sb1.AppendLine(string.Format("{0} **********   {1}", TimeStamp.hhmmss, text));
                        stringBuilder.AppendLine("適応外のDXFファイルです。DXFの環境パラメータをご確認ください。");
                        sb1.AppendLine("適応外のDXFファイルです。DXFの環境パラメータをご確認ください。");
                        continue;
                    }
                    else
                    {
                        // Spesifyと仕様情報を格納したクラス生成
                        Dictionary<string, ObservableCollection<SpecContentElement>> sDic = specContent.SpecDic[target.Section];
                        // The progress bar counts layers. The object-check loop advances it once
                        // for each specified layer.
                        MaxProgress = doc.Layers.Items.Count;
                        Progress = 0;
                        // The frame layer is the first section key ending in 図枠. A section without
                        // such a key makes ToList()[0] throw; the per-target catch turns that into
                        // a message box and skips the drawing.
                        var frameLayer = sDic.Keys.Where(x => x.EndsWith("図枠")).ToList()[0];

                        List<SpecContentElement> frame = null;
                        List<SpecContentElement> origin = null;

                        // Rows with Header "frame" hold the frame width in TypeName and the height
                        // in WidthHeight. Rows with Header "origin" hold the origin X and Y in the
                        // same two columns, as the parsing below reads them.
                        frame = sDic[frameLayer].Where(x => x.Header == "frame").Select(x => x).ToList();
                        origin = sDic[frameLayer].Where(x => x.Header == "origin").Select(x => x).ToList();

                        // ============================
                        // 図枠線の検査
                        // ============================
                        // 図枠の大きさ、染色仕様をSpecifyより取得
                        // 配置図の場合，非NativeScaleのヘッダー寸法はパラメータ値から取得する．

                        // パラメーターの数値を取得
                        // 配置図：[YYYY_1/M]　配置記号変更対応
                        float width = 0;
                        float height = 0;
                        float parameterWidth_1 = 0;
                        float parameterWidth_2 = 0;
                        // Parse failures in the frame rows end only the frame-line check. The
                        // message box is shown, and the layer checks below still run.
                        try
                        {
                            // Every value is reset inside the try, so a partly parsed row never
                            // leaves stale numbers behind.
                            width = 0;
                            height = 0;
                            parameterWidth_1 = 0;
                            parameterWidth_2 = 0;
                            string color = "";
                            bool isPass = true;

                            // The frame color is the Color of the first frame-layer row whose Memo
                            // is 図枠. Without such a row, color stays empty and the rectangle check
                            // is skipped.
                            foreach (var el in sDic[frameLayer])
                            {
                                if (el.Memo == "図枠")
                                {
                                    color = el.Color;
                                    break;
                                }
                            }
                            if (frame.Count > 0)
                            {
                                // float.Parse throws on non-numeric text, and the exception lands
                                // in the catch below.
                                width = float.Parse(frame[0].TypeName);
                                height = float.Parse(frame[0].WidthHeight);
                            }
                            if (origin.Count > 0)
                            {
                                // The origin row is parsed with the same column layout as the
                                // frame row.
                                parameterWidth_1 = float.Parse(origin[0].TypeName);
                                parameterWidth_2 = float.Parse(origin[0].WidthHeight);
                            }

                            // 染色仕様，大きさ仕様が不正な場合は処理しない
                            if (!string.IsNullOrEmpty(color) && frame.Count > 0 && frame.Count > 0)
                            {
                                var obj = sDic[frameLayer.ToUpper()];
                                // Candidates are 2D polylines on the frame layer, matched by exact
                                // name, whose own color index equals the specified number. A
                                // non-numeric color throws from int.Parse once the query is
                                // enumerated in the loop below.
                                var properFrameLayerLines = doc.Entities.Polylines2D.Where(x => x.Layer.Name == frameLayer).Select(x => x);
                                var fElements = properFrameLayerLines.Where(x => x.Color.Index == int.Parse(color)).Select(x => x);
                                // Expected frame as a closed loop of five corners starting at
                                // (0,0), so corners i and i+1 give the four edges. A 420 × 297
                                // specification gives (0,0)-(0,297)-(420,297)-(420,0)-(0,0).
                                double[][] rectangle = {
                            new double[] { 0, 0 },
                            new double[] { 0, height },
                            new double[] { width, height },
                            new double[] { width, 0 },
                            new double[] { 0, 0 }
                        };
                                // Corners are rounded to three decimals. This array supplies both
                                // the comparison values and the coordinates printed in the report.
                                var arrRectangle = rectangle.Select(x => new double[] { Math.Round(x[0], 3), Math.Round(x[1], 3) }).ToArray();
                                netDxf.Entities.Polyline2D maxPoly2D = null;
                                // Start values for the largest-box search. If no candidate
                                // qualifies, they stay at the extremes of double, so none of the
                                // four edges can match below.
                                double maxMinX = double.MaxValue, maxMinY = double.MaxValue, maxMaxX = double.MinValue, maxMaxY = double.MinValue;
                                double maxArea = double.MinValue;
                                foreach (var poly in fElements)
                                {
                                    // Only four-vertex polylines are considered. Their
                                    // axis-aligned bounding box is built from the four positions.
                                    if (poly.Vertexes.Count == 4)
                                    {
                                        var minX = Math.Min(poly.Vertexes[0].Position.X, poly.Vertexes[1].Position.X);
                                        minX = Math.Min(minX, poly.Vertexes[2].Position.X);
                                        minX = Math.Min(minX, poly.Vertexes[3].Position.X);
                                        var minY = Math.Min(poly.Vertexes[0].Position.Y, poly.Vertexes[1].Position.Y);
                                        minY = Math.Min(minY, poly.Vertexes[2].Position.Y);
                                        minY = Math.Min(minY, poly.Vertexes[3].Position.Y);
                                        var maxX = Math.Max(poly.Vertexes[0].Position.X, poly.Vertexes[1].Position.X);
                                        maxX = Math.Max(maxX, poly.Vertexes[2].Position.X);
                                        maxX = Math.Max(maxX, poly.Vertexes[3].Position.X);
                                        var maxY = Math.Max(poly.Vertexes[0].Position.Y, poly.Vertexes[1].Position.Y);
                                        maxY = Math.Max(maxY, poly.Vertexes[2].Position.Y);
                                        maxY = Math.Max(maxY, poly.Vertexes[3].Position.Y);
                                        // The candidate with the largest bounding-box area wins.
                                        // Corners (0,0), (0,297), (420,297) and (420,0) give an
                                        // area of 124740 and beat any smaller rectangle on the
                                        // layer. On a tie, the first polyline found is kept.
                                        if ((maxX - minX) * (maxY - minY) > maxArea)
                                        {
                                            maxArea = (maxX - minX) * (maxY - minY);
                                            maxPoly2D = poly;
                                            maxMinX = minX;
                                            maxMinY = minY;
                                            maxMaxX = maxX;
                                            maxMaxY = maxY;
                                        }
                                    }
                                }

                                // 指定位置を指定色で染色する線情報を抜き出したリストを対象に，四角形を形成しているか確認する．
                                // 指定位置に枠線を構成すべく染色されていない線情報がある場合はエラー検査対象項目として登録
                                double[][] chkRectangle = { new double[] { maxMinX, maxMinY }, new double[] { maxMinX, maxMaxY }, new double[] { maxMaxX, maxMaxY }, new double[] { maxMaxX, maxMinY }, new double[] { maxMinX, maxMinY } };
                                for (int i = 0; i < 4; i++)
                                {
                                    // An edge passes only if both of its end corners equal the
                                    // expected corners exactly. The found coordinates are not
                                    // rounded, so 419.9999 compared with 420 fails.
                                    if (chkRectangle[i][0] == arrRectangle[i][0] && chkRectangle[i][1] == arrRectangle[i][1] && chkRectangle[i + 1][0] == arrRectangle[i + 1][0] && chkRectangle[i + 1][1] == arrRectangle[i + 1][1])
                                    {
                                        continue;
                                    }

                                    // The section title is written once, before the first failing
                                    // edge.
                                    if (isPass)
                                    {
                                        sb1.AppendLine("----- 図枠線の検査 ----------------------------------------");
                                    }

                                    // Each failing edge is reported with the expected coordinates.
                                    // When no candidate was found at all, all four edges are
                                    // reported.
                                    sb1.AppendLine(string.Format("{0}, ({1}, {2})-({3}, {4})", DXFCK.Properties.Settings.Default.e_message08_Frame, arrRectangle[i][0], arrRectangle[i][1], arrRectangle[i + 1][0], arrRectangle[i + 1][1]));
                                    isPass = false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }

                        // =======================
                        // ▼▼▼▼▼ レイヤチェック開始
                        // =======================
                        bool isOrigin = false;
                        // First pass over the drawing's layers. A layer whose upper-cased name is
                        // not a key of the section is reported, so section keys must be upper case
                        // to match.
                        for (int iLayer = 0; iLayer < doc.Layers.Items.Count; iLayer++)
                        {
                            Layer layer = doc.Layers.Items.ElementAt(iLayer);
                            // ---- レイヤー名確認------
                            if (!sDic.Keys.Contains(layer.Name.ToUpper()))
                            {
                                if (!_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message01_Layer))
                                {
                                    _errorDic.Add(DXFCK.Properties.Settings.Default.e_message01_Layer, new List<string>());
                                }

                                // With a null entity, BuildErrorMessage only wraps the text in
                                // quotes. The embedded "," sequences turn that text into a row of
                                // empty columns ending with the layer name, matching the
                                // seven-column layout of entity rows.
                                _errorDic[DXFCK.Properties.Settings.Default.e_message01_Layer].Add(BuildErrorMessage(null, string.Format("{0}\",\"\",\"\",\"\",\"\",\"\",\"LayerName:{1}", DXFCK.Properties.Settings.Default.e_message01_Layer, layer.Name)));

                                // A layer missing from the specification is not examined further
                                // here. The object pass below skips it as well.
                                continue;
                            }
                            //-----------------------
                            // --- レイヤの色確認
                            if (layer.Color == null)
                            {
                                if (!_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message03_ColorNum))
                                {
                                    _errorDic[DXFCK.Properties.Settings.Default.e_message01_Layer] = new List<string>();
                                }
                                _errorDic[DXFCK.Properties.Settings.Default.e_message01_Layer].Add(string.Format("{0},{1}", DXFCK.Properties.Settings.Default.e_message03_ColorNum, layer.Name));
                            }
                            // --- レイヤの線種確認
                            if (layer.Linetype == null)
                            {
                                if (!_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message04_LineColor))
                                {
                                    _errorDic[DXFCK.Properties.Settings.Default.e_message01_Layer] = new List<string>();
                                    _errorDic[DXFCK.Properties.Settings.Default.e_message01_Layer].Add(string.Format("{0},{1}", DXFCK.Properties.Settings.Default.e_message04_LineColor, layer.Name));
                                }
                                else
                                {
                                    _errorDic[DXFCK.Properties.Settings.Default.e_message01_Layer].Add(string.Format("{0},{1}", DXFCK.Properties.Settings.Default.e_message04_LineColor, layer.Name));
                                }
                            }
                        }

                        // =======================
                        // ▼▼▼▼▼ レイヤチェック終了
                        // =======================

                        // 仕様定義されているレイヤ内のオブジェクトチェック
                        for (int iLayer = 0; iLayer < doc.Layers.Items.Count; iLayer++)
                        {
                            // Second pass over the layers. Only layers named in the section are
                            // examined; the others were already reported in the first pass.
                            Layer layer = doc.Layers.Items.ElementAt(iLayer);
                            if (!sDic.Keys.Contains(layer.Name.ToUpper()))
                            {
                                continue;
                            }

                            // The status shows which layer is being checked, by its upper-cased
                            // name.
                            Message = string.Format("{0}: Checking / {1}....", target.FileName, layer.Name.ToUpper());
                            Console.WriteLine("Layer: {0}", layer.Name.ToUpper());
                            // Objects on layer 0 are each reported. This runs only when layer 0
                            // appears in the section, because layers missing from the section were
                            // skipped above.
                            if (layer.Name == "0")
                            {
                                // 0レイヤー上のObjectをチェック
                                var listEntityObject = doc.Entities.All.Where(x => x.Layer.Name.ToUpper() == layer.Name.ToUpper()).Select(x => x);
                                if (listEntityObject.Count() > 0)
                                {
                                    foreach (var entObj in listEntityObject)
                                    {
                                        // The handle goes into errorHandles, so the entity is kept
                                        // in the reduced DXF written at the end.
                                        errorHandles.Add(entObj.Handle);
                                        string comment = BuildErrorMessage(entObj, DXFCK.Properties.Settings.Default.e_message10_E_ZeroLayer);
                                        // The key is created on the first report; later reports
                                        // append to the same list.
                                        if (!_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message10_E_ZeroLayer))
                                        {
                                            _errorDic[DXFCK.Properties.Settings.Default.e_message10_E_ZeroLayer] = new List<string>();
                                            _errorDic[DXFCK.Properties.Settings.Default.e_message10_E_ZeroLayer].Add(comment);
                                        }
                                        else
                                        {
                                            _errorDic[DXFCK.Properties.Settings.Default.e_message10_E_ZeroLayer].Add(comment);
                                        }
                                    }
                                }
                            }

                            // All specification rows for this layer. The three Header kinds below
                            // drive the line, style and font checks.
                            var layerSpecs = sDic[layer.Name.ToUpper()];

                            var specStyles = layerSpecs.Where(x => x.Header == "style").Select(x => x).ToArray<SpecContentElement>();
                            var specFonts = layerSpecs.Where(x => x.Header == "font").Select(x => x).ToArray<SpecContentElement>();
                            var specLines = layerSpecs.Where(x => x.Header == "line").Select(x => x).ToArray<SpecContentElement>();
                            // One array per entity type, filtered by exact layer name. Each array
                            // holds a single type, and the Check methods rely on that when they
                            // pick a branch from the first element only.
                            var faces3D = doc.Entities.Faces3D.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Face3D>();
                            var arcs = doc.Entities.Arcs.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Arc>();
                            var attributeDefinitions = doc.Entities.AttributeDefinitions.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<AttributeDefinition>();
                            var circles = doc.Entities.Circles.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Circle>();
                            var dimensions = doc.Entities.Dimensions.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Dimension>();
                            var leaders = doc.Entities.Leaders.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Leader>();
                            var ellipses = doc.Entities.Ellipses.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<netDxf.Entities.Ellipse>();
                            var hatches = doc.Entities.Hatches.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Hatch>();
                            var images = doc.Entities.Images.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Image>();
                            var inserts = doc.Entities.Inserts.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Insert>();
                            var lines = doc.Entities.Lines.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Line>();
                            var polylines2D = doc.Entities.Polylines2D.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<netDxf.Entities.Polyline2D>();
                            var mlines = doc.Entities.MLines.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<MLine>();
                            var mtexts = doc.Entities.MTexts.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<MText>();
                            var points = doc.Entities.Points.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<netDxf.Entities.Point>();
                            var rays = doc.Entities.Rays.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Ray>();
                            var shapes = doc.Entities.Shapes.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Shape>();
                            var solids = doc.Entities.Solids.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Solid>();
                            var splines = doc.Entities.Splines.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Spline>();
                            var texts = doc.Entities.Texts.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Text>();
                            var tolerances = doc.Entities.Tolerances.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Tolerance>();
                            var traces = doc.Entities.Traces.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Trace>();
                            var viewports = doc.Entities.Viewports.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Viewport>();
                            var wipeouts = doc.Entities.Wipeouts.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<Wipeout>();
                            var xLines = doc.Entities.XLines.Where(x => x.Layer.Name == layer.Name).Select(x => x).ToArray<XLine>();

                            // The per-type arrays handed to the checks one group at a time, so
                            // each check meets a group of a single type.
                            var entNames = new List<IEnumerable<EntityObject>>
                                { faces3D, arcs, circles
                                    ,dimensions,leaders,ellipses,hatches,images,inserts,lines,polylines2D
                                    ,mlines,mtexts,points,rays,shapes,solids,splines,texts,tolerances
                                    ,traces,viewports,wipeouts,xLines
                                };

                            // =======================================
                            // ▼▼▼▼▼ レイヤにオブジェクトが存在する場合のみ、原点チェック
                            // =======================================
                            var properOriginSpecs = layerSpecs.Where(x => x.Header == "origin").Select(x => x).ToArray<SpecContentElement>();
                            // The origin check runs for layers whose rows include an origin entry.
                            // It looks for the origin given by the frame layer's origin rows, not
                            // by this layer's rows.
                            if (properOriginSpecs.Count() > 0)
                            {
                                // True when a line endpoint or a polyline vertex on this layer
                                // lies within THRESHOLD of the origin. The polyline search runs
                                // only if the lines find nothing.
                                isOrigin = CheckOrigin(lines, origin, errorHandles) || CheckOrigin(polylines2D, origin, errorHandles);
                                if (!isOrigin)
                                {
                                    // A missing origin adds one row per layer under a fixed key
                                    // that does not begin with E. The row is written to the logs
                                    // but is not counted in the error total.
                                    if (!_errorDic.ContainsKey("原点チェックエラー"))
                                    {
                                        _errorDic.Add("原点チェックエラー", new List<string>());
                                        _errorDic["原点チェックエラー"].Add(BuildErrorMessage(null, string.Format("\"原点が存在しません\",,,,,,LayeName:{0}", layer.Name)));
                                    }
                                    else
                                    {
                                        _errorDic["原点チェックエラー"].Add(BuildErrorMessage(null, string.Format("原点が存在しません,,,,,,LayeName:{0}", layer.Name)));
                                    }
                                }
                            }
                            // Timings for the individual checks go to the console only and do not
                            // affect results.
                            Stopwatch sw = new Stopwatch();
                            sw.Start();
                            // Dimension checks use the rows of the first dimension section
                            // present, in the order P寸法, C寸法, D寸法, for every layer.
                            // CheckLayerEntity acts only on Dimension entities, so the other
                            // groups pass through untouched.
                            if (sDic.ContainsKey("P寸法"))
                            {
                                foreach (var entityNames in entNames)
                                {
                                    CheckLayerEntity(doc.Blocks, sDic["P寸法"], entityNames, layer.Name, errorHandles);
                                }
                            }
                            else if (sDic.ContainsKey("C寸法"))
                            {
                                foreach (var entityNames in entNames)
                                {
                                    CheckLayerEntity(doc.Blocks, sDic["C寸法"], entityNames, layer.Name, errorHandles);
                                }
                            }
                            else if (sDic.ContainsKey("D寸法"))
                            {
                                foreach (var entityNames in entNames)
                                {
                                    CheckLayerEntity(doc.Blocks, sDic["D寸法"], entityNames, layer.Name, errorHandles);
                                }
                            }
                            sw.Stop();
                            sw.Start();

                            // =======================================
                            // ▼▼▼▼▼ オブジェクト単位のチェック
                            // =======================================

                            // ラインチェック
                            foreach (var entityNames in entNames)
                            {
                                // Linetype and color check for every group. CheckLine itself skips
                                // entity types that are not line-check targets.
                                CheckLine(entityNames, specLines, errorHandles);
                            }
                            sw.Stop();
                            Console.WriteLine("CheckLine:" + sw.Elapsed.ToString());
                            sw.Restart();
                            sw.Start();

                            // スタイルチェック
                            foreach (var entityNames in entNames)
                            {
                                // Text color and height check. Only the Text and MText entries in
                                // each group are examined.
                                CheckStyle(entityNames, specStyles, errorHandles);
                            }
                            sw.Stop();
                            Console.WriteLine("CheckStyle:" + sw.Elapsed.ToString());
                            sw.Restart();
                            sw.Start();

                            // フォントチェック
                            foreach (var entityNames in entNames)
                            {
                                // Font file check. Only the Text and MText entries in each group
                                // are examined.
                                CheckFont(entityNames, specFonts, errorHandles);
                            }
                            Console.WriteLine("CheckFont:" + sw.Elapsed.ToString());
                            sw.Stop();
                            sw.Restart();
                            sw.Start();

                            //  図枠はみ出しチェック
                            foreach (var entityNames in entNames)
                            {
                                // Bounds check against the frame rectangle. It also collects the
                                // visibility, blank-text and normal-vector warnings.
                                CheckFrame(entityNames, frame, origin, errorHandles, outPutList);
                            }
                            Console.WriteLine("CheckFrame:" + sw.Elapsed.ToString());
                            sw.Stop();
                            sw.Restart();
                            // ブロックチェック
                            if (!DXFCK.Properties.Settings.Default.useByBlock)
                            {
                                foreach (var element in inserts)
                                {
                                    CheckByBlock(element, specStyles, specLines, errorHandles);
                                }
                            }

                            // ======
                            Progress++;
                            // A stop request is seen here, after the current layer finishes. The
                            // results gathered so far are still written below, and the outer loop
                            // then stops at its own check.
                            if (!IsChecking)
                            {
                                stringBuilder.AppendLine("中断");
                                // Resetting both values empties the progress bar before the
                                // partial results are written.
                                MaxProgress = 0;
                                Progress = 0;
                                break;
                            }
                        }

                        // 検査終了処理
                        stringBuilder.AppendLine("--------------------------------------------------------------------------------");
                        // Rest of the target: tally the findings, then write the summary and CSV
                        // sections and, when there are errors, the reduced DXF.
                        sb1.AppendLine("--------------------------------------------------------------------------------");
                        Progress = 0;
                        Message = string.Format("{0}: Finish Check.", target.FileName);

                        Message = string.Format("{0}: Write Result.", target.FileName);

                        // Only keys beginning with E are counted as errors, and only keys
                        // beginning with W as warnings. A key beginning with E that holds 3 rows
                        // adds 3, while rows under keys such as ラインチェックエラー are written but add
                        // nothing to the total.
                        string wrTxt = "No Error";
                        if (_errorDic.Keys.Count() > 0 || _warnDic.Keys.Count() > 0)
                        {
                            // The progress bar is reused to count dictionary keys during the
                            // tally.
                            MaxProgress = _errorDic.Keys.Count() + _warnDic.Keys.Count();
                            Progress = 0;
                            int errorCnt = 0;
                            int warnCnt = 0;
                            foreach (var key in _errorDic.Keys)
                            {
                                if (key.StartsWith("E"))
                                {
                                    errorCnt += _errorDic[key].Count();
                                }
                                Progress++;
                            }
                            foreach (var key in _warnDic.Keys)
                            {
                                if (key.StartsWith("W"))
                                {
                                    warnCnt += _warnDic[key].Count();
                                }
                                Progress++;
                            }
                            // With no findings the text stays "No Error". Otherwise it reads, for
                            // example, "Find 3 Error / 2 Warning".
                            wrTxt = "Find " + errorCnt + " Error / " + warnCnt + " Warning";
                        }
                        stringBuilder.AppendLine(string.Format("{0} **********   {1}", TimeStamp.hhmmss, wrTxt));
                        if (_errorDic.Keys.Count > 0)
                        {
                            // The column header matches the seven fields produced by
                            // BuildErrorMessage.
                            stringBuilder.AppendLine(string.Format("{0},{1},{2},{3},{4},{5},{6}", "Error", "Handle", "Type", "Layer", "X", "Y", "Comment"));
                        }

                        sb1.AppendLine(string.Format("{0} **********   {1}", TimeStamp.hhmmss, wrTxt));
                        if (_errorDic.Keys.Count > 0)
                        {
                            sb1.AppendLine(string.Format("{0},{1},{2},{3},{4},{5},{6}", "Error", "Handle", "Type", "Layer", "X", "Y", "Comment"));
                        }

                        Message = string.Format("{0}: Write DXF log.", target.FileName);
                        // The reduced DXF is written only when there are errors. The loaded
                        // document keeps just copies of the entities whose handles were collected
                        // and is saved under the log name.
                        if (_errorDic.Keys.Count > 0)
                        {
                            // The copies are taken before Clear, and the copies are what get added
                            // back.
                            var cloneEntObj = doc.Entities.All.Where(x => errorHandles.Contains(x.Handle)).ToArray();
                            var innerEntObjs = cloneEntObj.Select(x => x.Clone() as EntityObject);
                            doc.Entities.Clear();
                            doc.Entities.Add(innerEntObjs);

                            // Saves to the log path. The source drawing on disk is not written.
                            doc.Save(dxfFileName);

                            Message = string.Format("{0}: Write CSV log.", target.FileName);
                            foreach (var key in _errorDic.Keys)
                            {
                                // Rows under one key all start with the same quoted message, so
                                // the default string sort orders them by handle text and then by
                                // coordinates. A handle 1F therefore sorts before 2A.
                                _errorDic[key].Sort();
                                foreach (string s in _errorDic[key])
                                {
                                    sb1.AppendLine(s);
                                    // Each error row goes to both the CSV text and the summary
                                    // text, grouped by key.
                                    stringBuilder.AppendLine(s);
                                }
                            }
                        }
                        if (_warnDic.Keys.Count > 0)
                        {
                            // Warning rows follow under their own header, after all error rows.
                            stringBuilder.AppendLine(string.Format("{0},{1},{2},{3},{4},{5},{6}", "Warnning", "Handle", "Type", "Layer", "X", "Y", "Comment"));
                        }

                        if (_warnDic.Keys.Count > 0)
                        {
                            sb1.AppendLine(string.Format("{0},{1},{2},{3},{4},{5},{6}", "Warnning", "Handle", "Type", "Layer", "X", "Y", "Comment"));
                        }

                        if (_warnDic.Keys.Count > 0)
                        {
                            Message = string.Format("{0}: Write CSV log.", target.FileName);

                            // Rows under a key beginning with W20 are not listed one by one.
                            // Instead, a single summary row carries their count, so 12 such rows
                            // become one row ending in 12.
                            var tempShift = "\"W20:法線ベクトルが(0,0,1)でない\",-,-,-,-,-,オブジェクト数：";
                            foreach (var key in _warnDic.Keys)
                            {
                                _warnDic[key].Sort();
                                foreach (string s in _warnDic[key])
                                {
                                    if (!key.StartsWith("W20"))
                                    {
                                        // Warnings under any other key are written row by row, in
                                        // sorted order.
                                        sb1.AppendLine(s);
                                        stringBuilder.AppendLine(s);
                                    }
                                    else
                                    {
                                        tempShift = tempShift + _warnDic[key].Count().ToString();
                                        sb1.AppendLine(tempShift);
                                        stringBuilder.AppendLine(tempShift);
                                        // Leaves the row loop after the summary row, so only one
                                        // row is written for a W20 key.
                                        break;
                                    }
                                }
                            }
                        }
                        // Both outputs end each target with O K, whether or not any findings were
                        // made.
                        sb1.AppendLine("O K");
                        stringBuilder.AppendLine("O K");
                        // The CSV file is written only for targets with findings; clean drawings
                        // leave no CSV behind.
                        if (_errorDic.Keys.Count > 0 || _warnDic.Keys.Count > 0)
                        {
                            logCSV.Write(sb1.ToString());
                        }
                        sb1.Clear();
                        // The final status names the drawing just finished.
                        Message = string.Format("{0} Finish Check.", target.FileName);
                    }
                }
                catch (Exception ex)
                {
                    // The exception goes to the console and to a message box. The loop then
                    // continues with the next target.
                    Console.WriteLine(ex);
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }

                // A stop request also ends the file loop, after the current target's results have
                // been written.
                if (!IsChecking)
                {
                    break;
                }
            }

            Message = "Dxf Check Finished.";
            // The summary for all targets is written once, and log.FileOpen is then called on it.
            log.Write(stringBuilder.ToString());
            log.FileOpen();
            // Clearing IsChecking re-enables the commands through the setter.
            IsChecking = false;
        }

        // ブロックの入れ子チェック
        void CheckByBlock(Insert entObj, SpecContentElement[] spcStyles, SpecContentElement[] spcLines, List<string> errorHandles)
        {
            // Reports each non-null insert passed in under e_message13 and keeps its handle, so
            // the insert appears in the reduced DXF.
            if (entObj != null)
            {
                errorHandles.Add(entObj.Handle);
                if (!_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message13))
                {
                    _errorDic[DXFCK.Properties.Settings.Default.e_message13] = new List<string>();
                }

                _errorDic[DXFCK.Properties.Settings.Default.e_message13].Add(BuildErrorMessage(entObj, DXFCK.Properties.Settings.Default.e_message13));
            }
        }

        /// <summary>
        /// エラー情報の文字列を作成する
        /// </summary>
        /// <param name="e">EntityObject</param>
        /// <param name="errorMessage">エラーメッセージ</param>
        /// <returns></returns>
        private static string BuildErrorMessage(EntityObject e, string errorMessage, string comment = "")
        {
            // EntityObject.Typeは認識しないため、渡しているEntityObjectのSubTypeで判断させる
            if (e == null)
            {
                // Without an entity, the result is just the quoted message. The caller must embed
                // any further columns itself, as the layer-name and origin rows do.
                return string.Format("\"{0}\"", errorMessage);
            }
            else if (e is Line)
            {
                Line l = e as Line;
                // Rows have seven fields: quoted message, handle, DXF code name, layer, an anchor
                // X and Y, and the comment. Lines are anchored at their start point.
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, l.StartPoint.X, l.StartPoint.Y, comment);
            }
            else if (e is Dimension)
            {
                Dimension d = e as Dimension;
                // Dimensions are anchored at their text reference point, the same point CheckFrame
                // tests.
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.TextReferencePoint.X, d.TextReferencePoint.Y, comment);
            }
            else if (e is Arc)
            {
                Arc d = e as Arc;
                // Arcs, circles and ellipses are anchored at their center.
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.Center.X, d.Center.Y, comment);
            }
            else if (e is Circle)
            {
                Circle d = e as Circle;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.Center.X, d.Center.Y, comment);
            }
            else if (e is Leader)
            {
                Leader d = e as Leader;
                // Leaders use their first vertex.
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.Vertexes[0].X, d.Vertexes[0].Y, comment);
            }
            else if (e is Ellipse)
            {
                Ellipse d = e as Ellipse;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.Center.X, d.Center.Y, comment);
            }
            else if (e is Text)
            {
                Text d = e as Text;
                // Texts, MTexts, points, images, inserts and tolerances use their position.
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.Position.X, d.Position.Y, comment);
            }
            else if (e is MText)
            {
                MText d = e as MText;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.Position.X, d.Position.Y, comment);
            }
            else if (e is netDxf.Entities.Point)
            {
                netDxf.Entities.Point d = e as netDxf.Entities.Point;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.Position.X, d.Position.Y, comment);
            }
            else if (e is Image)
            {
                Image d = e as Image;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.Position.X, d.Position.Y, comment);
            }
            else if (e is MLine)
            {
                MLine d = e as MLine;
                // MLines and 2D polylines use their first vertex.
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.Vertexes[0].Position.X, d.Vertexes[0].Position.Y, comment);
            }
            else if (e is Insert)
            {
                Insert d = e as Insert;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.Position.X, d.Position.Y, comment);
            }
            else if (e is netDxf.Entities.Polyline2D)
            {
                netDxf.Entities.Polyline2D d = e as netDxf.Entities.Polyline2D;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.Vertexes[0].Position.X, d.Vertexes[0].Position.Y, comment);
            }
            else if (e is Solid)
            {
                Solid d = e as Solid;
                // Solids and traces use their first vertex.
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.FirstVertex.X, d.FirstVertex.Y, comment);
            }
            else if (e is Spline)
            {
                Spline d = e as Spline;
                // Splines use the first control point, reading X and Y by index 0 and 1.
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.ControlPoints[0].Position[0], d.ControlPoints[0].Position[1], comment);
            }
            else if (e is Tolerance)
            {
                Tolerance d = e as Tolerance;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.Position.X, d.Position.Y, comment);
            }
            else if (e is Trace)
            {
                Trace d = e as Trace;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.FirstVertex.X, d.FirstVertex.Y, comment);
            }
            else if (e is Viewport)
            {
                Viewport d = e as Viewport;
                // Viewports use their center, wipeouts the first vertex of the clipping boundary,
                // and xlines their origin.
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.Center.X, d.Center.Y, comment);
            }
            else if (e is Wipeout)
            {
                Wipeout d = e as Wipeout;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.ClippingBoundary.Vertexes[0].X, d.ClippingBoundary.Vertexes[0].Y, comment);
            }
            else if (e is XLine)
            {
                XLine d = e as XLine;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, d.Origin.X, d.Origin.Y, comment);
            }

            // Types without a branch, such as Face3D, Ray and Shape, get dashes for coordinates. A
            // fixed note replaces the caller's comment for them.
            return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", errorMessage, e.Handle, e.CodeName, e.Layer, "-", "-", "UnDefind EntityObject.");
        }

        /// <summary>
        /// CSVログ文字列の生成.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="warnMessage"></param>
        /// <returns></returns>
        private static string BuildWarnMessage(EntityObject e, string warnMessage, string comment = "")
        {
            // EntityObject.Typeは認識しないため、渡しているEntityObjectのSubTypeで判断させる
            if (e == null)
            {
                // Uses the same seven-field layout and anchors as BuildErrorMessage.
                // CheckNormalWarn builds its rows with this method, while the visibility and
                // blank-text warnings use BuildErrorMessage, so rows from both read alike.
                return string.Format("\"{0}\"", warnMessage);
            }
            else if (e is Line)
            {
                var lineb = e as Line;
                // Each branch below mirrors the matching branch of BuildErrorMessage, with the
                // warning text in the first field.
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, lineb.StartPoint.X, lineb.StartPoint.Y, comment);
            }
            else if (e is Dimension)
            {
                var dimension = e as Dimension;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.TextReferencePoint.X, dimension.TextReferencePoint.Y, comment);
            }
            else if (e is Arc)
            {
                var dimension = e as Arc;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.Center.X, dimension.Center.Y, comment);
            }
            else if (e is Circle)
            {
                var dimension = e as Circle;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.Center.X, dimension.Center.Y, comment);
            }
            else if (e is Leader)
            {
                var dimension = e as Leader;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.Vertexes[0].X, dimension.Vertexes[0].Y, comment);
            }
            else if (e is Ellipse)
            {
                var dimension = e as Ellipse;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.Center.X, dimension.Center.Y, comment);
            }
            else if (e is Text)
            {
                var dimension = e as Text;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.Position.X, dimension.Position.Y, comment);
            }
            else if (e is MText)
            {
                var dimension = e as MText;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.Position.X, dimension.Position.Y, comment);
            }
            else if (e is netDxf.Entities.Point)
            {
                var dimension = e as netDxf.Entities.Point;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.Position.X, dimension.Position.Y, comment);
            }
            else if (e is Image)
            {
                var dimension = e as Image;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.Position.X, dimension.Position.Y, comment);
            }
            else if (e is MLine)
            {
                var dimension = e as MLine;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.Vertexes[0].Position.X, dimension.Vertexes[0].Position.Y, comment);
            }
            else if (e is Insert)
            {
                var dimension = e as Insert;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.Position.X, dimension.Position.Y, comment);
            }
            else if (e is netDxf.Entities.Polyline2D)
            {
                var dimension = e as netDxf.Entities.Polyline2D;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.Vertexes[0].Position.X, dimension.Vertexes[0].Position.Y, comment);
            }
            else if (e is Solid)
            {
                var dimension = e as Solid;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.FirstVertex.X, dimension.FirstVertex.Y, comment);
            }
            else if (e is Spline)
            {
                var dimension = e as Spline;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.ControlPoints[0].Position[0], dimension.ControlPoints[0].Position[1], comment);
            }
            else if (e is Tolerance)
            {
                var dimension = e as Tolerance;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.Position.X, dimension.Position.Y, comment);
            }
            else if (e is Trace)
            {
                var dimension = e as Trace;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.FirstVertex.X, dimension.FirstVertex.Y, comment);
            }
            else if (e is Viewport)
            {
                var dimension = e as Viewport;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.Center.X, dimension.Center.Y, comment);
            }
            else if (e is Wipeout)
            {
                var dimension = e as Wipeout;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.ClippingBoundary.Vertexes[0].X, dimension.ClippingBoundary.Vertexes[0].Y, comment);
            }
            else if (e is XLine)
            {
                var dimension = e as XLine;
                return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, dimension.Origin.X, dimension.Origin.Y, comment);
            }

            // Unhandled types get dashes and the fixed note, as in BuildErrorMessage.
            return string.Format("\"{0}\",{1},{2},{3},{4},{5},{6}", warnMessage, e.Handle, e.CodeName, e.Layer, "-", "-", "UnDefind EntityObject.");
        }
        #region [図枠外チェック処理群]

        /// <summary>
        /// 図枠外チェック
        /// </summary>
        /// <param name="objs">対象の図枠画層の全線または全閉線のEntityObject系</param>
        private bool CheckFrame(IEnumerable<EntityObject> objs, IEnumerable<SpecContentElement> frameSpcs, IEnumerable<SpecContentElement> originSpcs, List<string> errorHandles, List<string> warnHandles)
        {
            // Square brackets delimit the scale text inside the frame row's Memo.
            char[] parameterCh = new char[] { '[', ']' };
            string scaleValue = "";
            double width = 0;
            double height = 0;

            double originX = 0;
            double originY = 0;

            double parameterWidth_1 = 0;

            // The frame size comes from the first frame row. With no frame row, width and height
            // stay 0 and the rectangle shrinks to the origin point widened by TOLERANCE.
            if (frameSpcs.ToList().Count > 0)
            {
                width = double.Parse(frameSpcs.ElementAt<SpecContentElement>(0).TypeName);
                height = double.Parse(frameSpcs.ElementAt<SpecContentElement>(0).WidthHeight);
            }
            if (originSpcs.ToList().Count > 0)
            {
                // Origin X and Y come from the first origin row. With no origin row, the rectangle
                // starts at (0,0).
                originX = double.Parse(originSpcs.ElementAt<SpecContentElement>(0).TypeName);
                originY = double.Parse(originSpcs.ElementAt<SpecContentElement>(0).WidthHeight);
                // Needs a frame row and a '[' in its Memo whenever an origin row exists; otherwise
                // ElementAt or the [1] index throws. A Memo such as A3[1/50] yields 1/50.
                scaleValue = frameSpcs.ElementAt<SpecContentElement>(0).Memo.Split(parameterCh)[1];

                // NoScale gives NaN. Any other text is read as numerator over denominator, so 1/50
                // gives 0.02, and a scale text without '/' throws on the [1] index.
                if (scaleValue == "NoScale")
                {
                    parameterWidth_1 = Double.NaN;
                }
                else
                {
                    parameterWidth_1 = double.Parse(scaleValue.Split(new char[] { '/' })[0]) / double.Parse(scaleValue.Split(new char[] { '/' })[1]);
                }
            }

            // Frame rectangle in drawing units. Origin (10,10) with a 420 × 297 frame gives x
            // 10..430 and y 10..307, widened by TOLERANCE to 9..431 and 9..308 in every
            // comparison.
            double x1 = originX + 0;
            double y1 = originY + 0;
            double x2 = width + originX;
            double y2 = height + originY;

            // The branch is picked from the first element's type, so each group must hold a single
            // type. An empty group takes no branch.
            if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Face3D)
            {
                foreach (var el in objs.Cast<Face3D>())
                {
                    // Invisible entities are recorded as warnings and skip both the bounds check
                    // and the normal check.
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    // Each corner outside the frame adds its own row and handle entry, so a face
                    // lying entirely outside yields four rows.
                    var positions = new Vector3[] { el.FirstVertex, el.SecondVertex, el.ThirdVertex, el.FourthVertex };
                    foreach (var p in positions)
                    {
                        if (x1 - TOLERANCE <= p.X && p.X <= x2 + TOLERANCE && y1 - TOLERANCE <= p.Y && p.Y <= y2 + TOLERANCE)
                        {
                            continue;
                        }

                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);

                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            // The key is created on the first out-of-frame report. Every branch
                            // below follows the same create-then-append pattern.
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    // The normal check runs for every visible entity, whether or not it lies
                    // inside the frame.
                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Arc)
            {
                foreach (var el in objs.Cast<Arc>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    // ArcBoundingBox returns the extent as a dictionary keyed minX, maxX, minY and
                    // maxY. The whole box must fit inside the widened frame.
                    var rect = ArcBoundingBox.GetMinMax(el);

                    if (x1 - TOLERANCE <= rect["minX"] && rect["maxX"] <= x2 + TOLERANCE && y1 - TOLERANCE <= rect["minY"] && rect["maxY"] <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);

                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }

                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Circle)
            {
                foreach (var el in objs.Cast<Circle>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    var c = el.Center;
                    var r = el.Radius;
                    // The circle's extent is its center ± radius. Center (415,100) with radius 10
                    // reaches x = 425, beyond 421 for a 0..420 frame, so the circle is reported.
                    if (x1 - TOLERANCE <= c.X - r && c.X + r <= x2 + TOLERANCE && y1 - TOLERANCE <= c.Y - r && c.Y + r <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);

                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Dimension)
            {


                foreach (var el in objs.Cast<Dimension>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    // Only the text reference point is tested. It is converted from the
                    // dimension's object coordinate system to world coordinates using its normal.
                    var p = CoordinateTransformer.OcsToWcs(new Vector3(el.TextReferencePoint.X, el.TextReferencePoint.Y, 0.0), el.Normal, new Vector3(0, 0, 0));
                    if (x1 - TOLERANCE <= p.X && p.X <= x2 + TOLERANCE && y1 - TOLERANCE <= p.Y && p.Y <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);

                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }
            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Leader)
            {
                foreach (var el in objs.Cast<Leader>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    List<Vector2> l = new List<Vector2>();
                    foreach (var v in el.Vertexes)
                    {
                        // Each vertex is converted with the leader's normal and with its offset as
                        // the origin. The bounding box of the converted points must fit inside.
                        var v1 = CoordinateTransformer.OcsToWcs(new Vector3(v.X, v.Y, 0.0), el.Normal, new Vector3(el.Offset.X, el.Offset.Y, 0));
                        l.Add(new Vector2(v1.X, v1.Y));
                    }

                    double minX = l.Min(v => v.X);
                    double minY = l.Min(v => v.Y);
                    double maxX = l.Max(v => v.X);
                    double maxY = l.Max(v => v.Y);

                    if (x1 - TOLERANCE <= minX && maxX <= x2 + TOLERANCE && y1 - TOLERANCE <= minY && maxY <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);

                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Ellipse)
            {
                foreach (var el in objs.Cast<Ellipse>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    // The ellipse's extent comes from EllipseBoundingBox, in the same dictionary
                    // form as for arcs.
                    var rect = EllipseBoundingBox.GetMinMax(el);
                    if (x1 - TOLERANCE <= rect["minX"] && rect["maxX"] <= x2 + TOLERANCE && y1 - TOLERANCE <= rect["minY"] && rect["maxY"] <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);

                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Image)
            {
                foreach (var el in objs.Cast<Image>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    var p = CoordinateTransformer.OcsToWcs(el.Position, el.Normal, new Vector3(0, 0, 0));
                    var h = el.Height;
                    var w = el.Width;
                    // The image box is taken as its converted position plus width and height,
                    // extending right and up from the position.
                    if (x1 - TOLERANCE <= p.X && p.X + w <= x2 + TOLERANCE && y1 - TOLERANCE <= p.Y && p.Y + h <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);


                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);

                }

            }
            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Insert)
            {
                foreach (var el in objs.Cast<Insert>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    var p = CoordinateTransformer.OcsToWcs(el.Position, el.Normal, new Vector3(0, 0, 0));
                    // Only the insertion point is tested, so the block's geometry can extend past
                    // the frame without a report.
                    if (x1 - TOLERANCE <= p.X && p.X <= x2 + TOLERANCE && y1 - TOLERANCE <= p.Y && p.Y <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);

                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Line)
            {
                foreach (var el in objs.Cast<Line>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    var l = el.StartPoint;
                    var l2 = el.EndPoint;
                    // Both endpoints must lie inside. A line with one end outside is reported
                    // once.
                    if (x1 - TOLERANCE <= l.X && l.X <= x2 + TOLERANCE && y1 - TOLERANCE <= l.Y && l.Y <= y2 + TOLERANCE &&
                    x1 - TOLERANCE <= l2.X && l2.X <= x2 + TOLERANCE && y1 - TOLERANCE <= l2.Y && l2.Y <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);

                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }

            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Polyline2D)
            {
                foreach (var el in objs.Cast<Polyline2D>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    // Vertex positions are used as stored, and their bounding box must fit inside
                    // the frame.
                    var l = new List<Vector2>();
                    foreach (var v in el.Vertexes)
                    {
                        l.Add(new Vector2(v.Position.X, v.Position.Y));
                    }

                    double minX = l.Min(v => v.X);
                    double minY = l.Min(v => v.Y);
                    double maxX = l.Max(v => v.X);
                    double maxY = l.Max(v => v.Y);
                    if (x1 - TOLERANCE <= minX && maxX <= x2 + TOLERANCE && y1 - TOLERANCE <= minY && maxY <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);


                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is MLine)
            {
                foreach (var el in objs.Cast<MLine>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    // MLine vertices are treated the same way as polyline vertices.
                    var l = new List<Vector2>();
                    foreach (var v in el.Vertexes)
                    {
                        l.Add(new Vector2(v.Position.X, v.Position.Y));
                    }

                    double minX = l.Min(v => v.X);
                    double minY = l.Min(v => v.Y);
                    double maxX = l.Max(v => v.X);
                    double maxY = l.Max(v => v.Y);

                    if (x1 - TOLERANCE <= minX && maxX <= x2 + TOLERANCE && y1 - TOLERANCE <= minY && maxY <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);


                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is MText)
            {
                foreach (var el in objs.Cast<MText>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    // Blank text is reported as a warning and is skipped by both the bounds check
                    // and the normal check.
                    if (!CheckWhiteSpace(warnHandles, el))
                    {
                        continue;
                    }

                    var txtPosition = CoordinateTransformer.OcsToWcs(el.Position, el.Normal, new Vector3(0, 0, 0));
                    double txtHeight = el.Height;

                    // X is tested only at the converted position, while for Y the text height is
                    // added. Text at y = 296 with height 3.5 reaches 299.5 and fails against a
                    // frame top of 297 widened to 298.
                    if (x1 - TOLERANCE <= txtPosition.X && txtPosition.X <= x2 + TOLERANCE && y1 - TOLERANCE <= txtPosition.Y && txtPosition.Y + txtHeight <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        // The report comment quotes the text value so the entity can be found in
                        // the drawing.
                        string preFix = "文字の値:'" + el.Value + "'";
                        errorHandles.Add(el.Handle);

                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, preFix));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, preFix));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is netDxf.Entities.Point)
            {
                foreach (var el in objs.Cast<netDxf.Entities.Point>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    var l = el.Position;
                    // Points are tested at their position only.
                    if (x1 - TOLERANCE <= l.X && l.X <= x2 + TOLERANCE && y1 - TOLERANCE <= l.Y && l.Y <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);


                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Ray)
            {
                foreach (var el in objs.Cast<Ray>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    // Rays are tested at their origin only.
                    var l = el.Origin;
                    if (x1 - TOLERANCE <= l.X && l.X <= x2 + TOLERANCE && y1 - TOLERANCE <= l.Y && l.Y <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);


                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Shape)
            {
                foreach (var el in objs.Cast<Shape>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    // Shapes are tested only at their position, converted to world coordinates.
                    var p = CoordinateTransformer.OcsToWcs(new Vector3(el.Position.X, el.Position.Y, 0.0), el.Normal, new Vector3(0, 0, 0));
                    if (x1 - TOLERANCE <= p.X && p.X <= x2 + TOLERANCE && y1 - TOLERANCE <= p.Y && p.Y <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);


                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);

                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Solid)
            {
                foreach (var el in objs.Cast<Solid>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    // Solids are tested corner by corner, like 3D faces, with one row for each
                    // corner outside.
                    var l = new Vector2[] { el.FirstVertex, el.SecondVertex, el.ThirdVertex, el.FourthVertex };
                    foreach (var p in l)
                    {
                        if (x1 - TOLERANCE <= p.X && p.X <= x2 + TOLERANCE && y1 - TOLERANCE <= p.Y && p.Y <= y2 + TOLERANCE)
                        {
                            continue;
                        }

                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);


                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Spline)
            {
                foreach (var el in objs.Cast<Spline>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    // When fit points exist, their extent decides. Otherwise the control points
                    // are passed to BSBoundingBox. A spline with neither skips the bounds test but
                    // still gets the normal check.
                    IEnumerable<Vector3> lst = el.FitPoints.Select<Vector3, Vector3>(x => CoordinateTransformer.OcsToWcs(new Vector3(x.X, x.Y, 0.0), el.Normal, new Vector3(0, 0, 0)));
                    if (lst.Count() > 0)
                    {
                        double maxX = el.FitPoints.Max(v => v.X);
                        double maxY = el.FitPoints.Max(v => v.Y);
                        double minX = el.FitPoints.Min(v => v.X);
                        double minY = el.FitPoints.Min(v => v.Y);

                        if (x1 - TOLERANCE <= minX && maxX <= x2 + TOLERANCE && y1 - TOLERANCE <= minY && maxY <= y2 + TOLERANCE)
                        { }
                        else
                        {
                            Console.WriteLine("Error: Frame {0}", el.Handle);
                            errorHandles.Add(el.Handle);


                            if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                            {
                                _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                            }
                            else
                            {
                                _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                                _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                            }
                        }
                    }
                    else if (el.ControlPoints.Count() > 0)
                    {
                        var rect = BSBoundingBox.GetMinMax(el);
                        var maxX = rect["maxX"];
                        var maxY = rect["maxY"];
                        var minX = rect["minX"];
                        var minY = rect["minY"];

                        if (x1 - TOLERANCE <= minX && maxX <= x2 + TOLERANCE && y1 - TOLERANCE <= minY && maxY <= y2 + TOLERANCE)
                        { }
                        else
                        {
                            Console.WriteLine("Error: Frame {0}", el.Handle);
                            errorHandles.Add(el.Handle);


                            if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                            {
                                _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                            }
                            else
                            {
                                _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                                _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                            }
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Text)
            {
                foreach (var el in objs.Cast<Text>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    if (!CheckWhiteSpace(warnHandles, el))
                    {
                        continue;
                    }

                    // Only the converted insertion point is tested, and the backward flag is
                    // passed along to the conversion. The comment column carries the text value.
                    var txtPosition = CoordinateTransformer.OcsToWcs(el.Position, el.Normal, new Vector3(0, 0, 0), el.IsBackward);
                    if (x1 - TOLERANCE <= txtPosition.X && txtPosition.X <= x2 + TOLERANCE && y1 - TOLERANCE <= txtPosition.Y && txtPosition.Y <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);


                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, el.Value));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, el.Value));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Tolerance)
            {
                foreach (var el in objs.Cast<Tolerance>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    // Tolerances are tested only at their converted position.
                    var p = CoordinateTransformer.OcsToWcs(el.Position, el.Normal, new Vector3(0, 0, 0));
                    if (x1 - TOLERANCE <= p.X && p.X <= x2 + TOLERANCE && y1 - TOLERANCE <= p.Y && p.Y <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);


                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Trace)
            {
                foreach (var el in objs.Cast<Trace>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    var l = new Vector2[] { el.FirstVertex, el.SecondVertex, el.ThirdVertex, el.FourthVertex };

                    // Traces are tested by the bounding box of their four corners, which gives at
                    // most one row per trace.
                    double maxX = l.Max(x => x.X);
                    double maxY = l.Max(x => x.Y);
                    double minX = l.Min(x => x.X);
                    double minY = l.Min(x => x.Y);

                    if (x1 - TOLERANCE <= minX && maxX <= x2 + TOLERANCE && y1 - TOLERANCE <= minY && maxY <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);


                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }

            }
            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Viewport)
            {
                foreach (var el in objs.Cast<Viewport>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    var l = el.Center;

                    double vpHeight = el.Height;
                    double vpWidth = el.Width;
                    // A viewport's extent is its center ± half its width and half its height.
                    if (x1 - TOLERANCE <= l.X - vpWidth / 2 && l.X + vpWidth / 2 <= x2 + TOLERANCE && y1 - TOLERANCE <= l.Y - vpHeight / 2 && l.Y + vpHeight / 2 <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);


                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is Wipeout)
            {
                foreach (var el in objs.Cast<Wipeout>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    // Wipeouts use the extent of the vertices of their clipping boundary.
                    var l = el.ClippingBoundary.Vertexes;

                    double minX = l.Min(v => v.X);
                    double minY = l.Min(v => v.Y);
                    double maxX = l.Max(v => v.X);
                    double maxY = l.Max(v => v.Y);

                    if (x1 - TOLERANCE <= minX && maxX <= x2 + TOLERANCE && y1 - TOLERANCE <= minY && maxY <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);


                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            else if (objs.Count() > 0 && objs.ElementAt<EntityObject>(0) is XLine)
            {
                foreach (var el in objs.Cast<XLine>())
                {
                    if (!CheckIsVisible(warnHandles, el))
                    {
                        continue;
                    }

                    // Xlines are tested at their origin only.
                    var l = el.Origin;
                    if (x1 - TOLERANCE <= l.X && l.X <= x2 + TOLERANCE && y1 - TOLERANCE <= l.Y && l.Y <= y2 + TOLERANCE)
                    { }
                    else
                    {
                        Console.WriteLine("Error: Frame {0}", el.Handle);
                        errorHandles.Add(el.Handle);


                        if (_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame))
                        {
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                        else
                        {
                            _errorDic.Add(DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame, new List<string>());
                            _errorDic[DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame].Add(BuildErrorMessage(el, DXFCK.Properties.Settings.Default.e_message09_E_OutOfFrame));
                        }
                    }

                    CheckNormalWarn(el, ref _warnDic, ref warnHandles);
                }
            }

            // Every path ends here with false. Results are delivered through the dictionaries and
            // the handle lists.
            return false;
        }
        #endregion

        /// <summary>
        /// 空白チェック
        /// </summary>
        /// <param name="warnHandles"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        bool CheckWhiteSpace(List<string> warnHandles, EntityObject o)
        {
            // Only Text and MText are tested; any other entity passes.
            var t = "";
            if (o is Text) { t = (o as Text).Value; }
            else if (o is MText) { t = (o as MText).Value; }
            else { return true; }

            // Null, empty or whitespace-only text adds a w_message22 warning, with the blank text
            // as the comment, and returns false so that CheckFrame skips the entity.
            if (string.IsNullOrWhiteSpace(t))
            {
                Console.WriteLine("Warning: Frame {0}", o.Handle);
                warnHandles.Add(o.Handle);

                if (_warnDic.ContainsKey(DXFCK.Properties.Settings.Default.w_message22))
                {
                    _warnDic[DXFCK.Properties.Settings.Default.w_message22].Add(BuildErrorMessage(o, DXFCK.Properties.Settings.Default.w_message22, t));
                }
                else
                {
                    _warnDic.Add(DXFCK.Properties.Settings.Default.w_message22, new List<string>());
                    _warnDic[DXFCK.Properties.Settings.Default.w_message22].Add(BuildErrorMessage(o, DXFCK.Properties.Settings.Default.w_message22, t));
                }

                return false;
            }
            return true;
        }

        /// <summary>
        /// 不可視オブジェクトチェック
        /// </summary>
        /// <param name="warnHandles"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        bool CheckIsVisible(List<string> warnHandles, EntityObject o)
        {
            // An invisible entity adds a w_message21 warning and its handle to warnHandles, then
            // returns false so the caller skips it.
            if (!o.IsVisible)
            {
                Console.WriteLine("Warning: Frame {0}", o.Handle);
                warnHandles.Add(o.Handle);

                if (_warnDic.ContainsKey(DXFCK.Properties.Settings.Default.w_message21))
                {
                    _warnDic[DXFCK.Properties.Settings.Default.w_message21].Add(BuildErrorMessage(o, DXFCK.Properties.Settings.Default.w_message21));
                }
                else
                {
                    _warnDic.Add(DXFCK.Properties.Settings.Default.w_message21, new List<string>());
                    _warnDic[DXFCK.Properties.Settings.Default.w_message21].Add(BuildErrorMessage(o, DXFCK.Properties.Settings.Default.w_message21));
                }

                return false;
            }
            return true;
        }

        /// <summary>
        /// 法線ベクトルのチェック
        /// </summary>
        /// <param name="o"></param>
        /// <param name="warnDic"></param>
        /// <param name="errorHandles"></param>
        private void CheckNormalWarn(EntityObject o, ref Dictionary<string, List<string>> warnDic, ref List<string> errorHandles)
        {
            // The normal is compared exactly with (0,0,1), so (0,0,0.9999999) and (0,0,-1) both
            // warn. The row carries the normal as its comment, and the handle goes to the list the
            // caller passes, which CheckFrame supplies as its warning list.
            if (o.Normal.X != 0 || o.Normal.Y != 0 || o.Normal.Z != 1)
            {
                string shiftTxt = string.Format("Normal: ({0},{1},{2})", o.Normal.X, o.Normal.Y, o.Normal.Z);
                errorHandles.Add(o.Handle);

                if (_warnDic.ContainsKey(DXFCK.Properties.Settings.Default.w_message20))
                {
                    // At report time, all rows under a key beginning with W20 collapse into one
                    // count row.
                    _warnDic[DXFCK.Properties.Settings.Default.w_message20].Add(BuildWarnMessage(o, DXFCK.Properties.Settings.Default.w_message20, shiftTxt));
                }
                else
                {
                    _warnDic.Add(DXFCK.Properties.Settings.Default.w_message20, new List<string>());
                    _warnDic[DXFCK.Properties.Settings.Default.w_message20].Add(BuildWarnMessage(o, DXFCK.Properties.Settings.Default.w_message20, shiftTxt));
                }
            }
        }

        /// <summary>
        /// //原点チェック
        /// </summary>
        /// <param name="list"></param>
        /// <param name="specs"></param>
        /// <returns></returns>
        private bool CheckOrigin(IEnumerable<EntityObject> list, IEnumerable<SpecContentElement> spcs, List<string> errorHandles)
        {

            // Only the first origin row is ever used, because both branches inside the loop
            // return. An empty row list gives false.
            foreach (var el in spcs)
            {
                double originX = 0;
                double originY = 0;
                // Unparsable X or Y text is written to the console and counts as no origin found.
                if (Double.TryParse(el.TypeName, out originX) && Double.TryParse(el.WidthHeight, out originY))
                {
                    if (list.Count() > 0 && list.ElementAt<EntityObject>(0) is Line)
                    {
                        // A line matches when its start or end point is within THRESHOLD on both
                        // axes. With origin (0,0), a start at (0.000003, -0.000002) matches.
                        var leftElementsLine0 = list.Cast<Line>().Where(x => (Math.Abs(x.StartPoint.X - originX) < THRESHOLD) && (Math.Abs(x.StartPoint.Y - originY) < THRESHOLD));
                        var leftElementsLine1 = list.Cast<Line>().Where(x => (Math.Abs(x.EndPoint.X - originX) < THRESHOLD) && (Math.Abs(x.EndPoint.Y - originY) < THRESHOLD));

                        if (leftElementsLine0.Count() > 0)
                        {
                            Console.WriteLine("Find Origin: #{0}", leftElementsLine0.ElementAt<Line>(0).Handle);
                            return true;
                        }
                        if (leftElementsLine1.Count() > 0)
                        {
                            Console.WriteLine("Find Origin: #{0}", leftElementsLine1.ElementAt<Line>(0).Handle);
                            return true;
                        }
                    }
                    // A polyline matches when any of its vertices lies within THRESHOLD of the
                    // origin. The group's first element decides which test runs.
                    if (list.Count() > 0 && list.ElementAt<EntityObject>(0) is Polyline2D)
                    {
                        var leftElementsLine2 = list.Cast<Polyline2D>().Where(x => x.Vertexes.Find(v => Math.Abs(v.Position.X - originX) < THRESHOLD && Math.Abs(v.Position.Y - originY) < THRESHOLD) != null);
                        if (leftElementsLine2.Count() > 0)
                        {
                            Console.WriteLine("Find Origin: #{0}", leftElementsLine2.ElementAt<Polyline2D>(0).Handle);
                            return true;
                        }
                    }
                    return false;
                }
                else
                {
                    Console.WriteLine("Find Origin Error : #{0}", "spcファイルが不正");
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 線種チェック対象のオブジェクトかを判定します
        /// </summary>
        private bool IsLineTypeCheckTarget(EntityObject entObj)
        {
            // Compares the name from Type.ToName() with the class names in _LineTypeCheckTarget.
            // Entities whose name is absent skip CheckLine entirely.
            if (_LineTypeCheckTarget.Contains(entObj.Type.ToName()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Class names of the entity types that take part in the linetype and color check.
        /// </summary>
        List<string> _LineTypeCheckTarget = new List<string>()
            {
                typeof(netDxf.Entities.MLine).Name,
                typeof(netDxf.Entities.Arc).Name,
                typeof(netDxf.Entities.Circle).Name,
                typeof(netDxf.Entities.Leader).Name,
                typeof(netDxf.Entities.Ellipse).Name,

                typeof(netDxf.Entities.Insert).Name,
                typeof(netDxf.Entities.Line).Name,
                typeof(netDxf.Entities.Polyline2D).Name,
                typeof(netDxf.Entities.MLine).Name,
                typeof(netDxf.Entities.Ray).Name,

                typeof(netDxf.Entities.Spline).Name,
                typeof(netDxf.Entities.Tolerance).Name,
                typeof(netDxf.Entities.Trace).Name,
                typeof(netDxf.Entities.XLine).Name,
                typeof(netDxf.Entities.Dimension).Name,
            };

        /// <summary>
        /// レイヤ単位のオブジェクト単位のチェック
        /// 寸法・ライン等
        /// </summary>
        private void CheckLayerEntity(BlockRecords blocks, IEnumerable<SpecContentElement> spcList, IEnumerable<EntityObject> entObjs, string LayerName, List<string> errorHandles)
        {
            // Style, font and line rows of the chosen dimension section.
            var specStyles = spcList.Where(x => x.Header == "style").Select(x => x);
            var specFonts = spcList.Where(x => x.Header == "font").Select(x => x).ToArray<SpecContentElement>();
            var specLines = spcList.Where(x => x.Header == "line").Select(x => x).ToArray<SpecContentElement>();
            // Steps through the sequence with ElementAt; on the arrays passed in, that is a direct
            // lookup.
            for (int iEntObj = 0; iEntObj < entObjs.Count(); iEntObj++)
            {
                var entObj = entObjs.ElementAt<EntityObject>(iEntObj);
                // Only Dimension entities are examined; everything else in the group is passed
                // over.
                if (entObj is Dimension)
                {
                    if (LayerName != "C寸法" || LayerName != "D寸法" || LayerName != "P寸法")
                    {
                        // The dimension is line-checked with its own color index forced as the
                        // comparison color.
                        CheckLine(new[] { entObj }, specLines, errorHandles, entObj.Color.Index);
                        if (entObj is Dimension)
                        {
                            Dimension parentDimension = entObj as Dimension;
                            // The dimension's block is looked up by its string form, and the null
                            // check covers a block that is not found.
                            var block = blocks[parentDimension.Block.ToString()];
                            if (block != null)
                            {
                                // Only MText objects in the block are gathered. They get the style
                                // check with the dimension's color and then the font check.
                                var mtexts = block.Entities.Where(a => a is MText).Select(s => s);
                                CheckStyle(mtexts, specStyles, errorHandles, entObj.Color.Index);
                                CheckFont(mtexts, specFonts, errorHandles);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 図面のレイヤー毎に記載されたラインチェック(入力オブジェクトはレイヤー単位)
        /// </summary>
        /// <param name="entObjs"></param>
        /// <param name="specLine"></param>
        private void CheckLine(IEnumerable<EntityObject> entObjs, IEnumerable<SpecContentElement> specLine, List<string> errorHandles, int setColorIndex = -1)
        {
            // The progress bar is borrowed for this group and restored at the end, so the layer
            // count resumes afterwards.
            var oldProgress = Progress;
            var oldMaxProgress = MaxProgress;
            MaxProgress = entObjs.Count();
            Progress = 0;

            if (entObjs.Count() > 0)
            {
                Console.WriteLine("Line:" + entObjs.Count().ToString());
            }

            if (entObjs.Count() > 0 && entObjs.ElementAt<EntityObject>(0) is Dimension)
            {
                Console.WriteLine("Dimension:" + entObjs.Count().ToString());
            }
            for (int iEntObj = 0; iEntObj < entObjs.Count(); iEntObj++)
            {
                var entObj = entObjs.ElementAt<EntityObject>(iEntObj);
                Progress++;
                bool isPass = false;

                // Entity types outside _LineTypeCheckTarget are skipped without a report.
                if (!IsLineTypeCheckTarget(entObj))
                {
                    continue;
                }
                // A BYBLOCK linetype is reported under ラインチェックエラー when the option disallows it,
                // and the entity is not checked further. BYLAYER is handled the same way right
                // after.
                if (entObj.Linetype.IsByBlock && !DXFCK.Properties.Settings.Default.useByBlock)
                {
                    Console.WriteLine("Error: IsByBlock{0}", entObj.ToString());
                    errorHandles.Add(entObj.Handle);

                    if (!_errorDic.ContainsKey("ラインチェックエラー"))
                    {
                        _errorDic.Add("ラインチェックエラー", new List<string>());
                        _errorDic["ラインチェックエラー"].Add(BuildErrorMessage(entObj, "ラインチェックエラー", "ByBlockはチェック対象外"));
                    }
                    else
                    {
                        _errorDic["ラインチェックエラー"].Add(BuildErrorMessage(entObj, "ラインチェックエラー", "ByBlockはチェック対象外"));
                    }
                    continue;
                }
                if (entObj.Linetype.IsByLayer && !DXFCK.Properties.Settings.Default.useByLayer)
                {
                    Console.WriteLine(entObj.ToString(), "Erro: IsByLayer");
                    errorHandles.Add(entObj.Handle);
                    if (!_errorDic.ContainsKey("ラインチェックエラー"))
                    {
                        _errorDic.Add("ラインチェックエラー", new List<string>());
                        _errorDic["ラインチェックエラー"].Add(BuildErrorMessage(entObj, "ラインチェックエラー", "ByLayerはチェック対象外"));
                    }
                    else
                    {
                        _errorDic["ラインチェックエラー"].Add(BuildErrorMessage(entObj, "ラインチェックエラー", "ByLayerはチェック対象外"));
                    }
                    continue;
                }
                // Entities whose DXF code name is DIMENSION pass without consulting the rows.
                if (entObj.CodeName == "DIMENSION")
                {
                    isPass = true;
                }
                else
                {
                    // The entity passes when any single row matches both its linetype and its
                    // color.
                    for (int iSpec = 0; iSpec < specLine.Count(); iSpec++)
                    {
                        SpecContentElement spcLine = specLine.ElementAt<SpecContentElement>(iSpec);
                        int colorIndex;
                        bool isPass_LineType = false, isPass_Color = false;
                        // A row typed * accepts any linetype. Otherwise the entity's linetype name
                        // is compared case-insensitively, with BYLAYER resolved to the layer's
                        // linetype.
                        if (spcLine.TypeName == "*")
                        {
                            isPass_LineType = true;
                        }
                        else
                        {
                            string lineTypeNameLayer = entObj.Layer.Linetype.Name.ToUpper();
                            string lineTypeName = entObj.Linetype.Name.ToUpper() == "BYLAYER" ? lineTypeNameLayer : entObj.Linetype.Name.ToUpper();
                            if (spcLine.TypeName.ToUpper() == lineTypeName)
                            {
                                isPass_LineType = true;
                            }
                        }
                        if (!isPass_LineType)
                        {
                            continue;
                        }

                        // A row color of -1 accepts any color, and a non-numeric row color never
                        // matches. Otherwise the layer's color index is compared when the linetype
                        // is BYLAYER and the entity's own index otherwise, and a positive
                        // setColorIndex replaces both.
                        if (int.TryParse(spcLine.Color, out colorIndex))
                        {
                            if (colorIndex != -1)
                            {
                                int target = entObj.Linetype.Name.ToUpper() == "BYLAYER" ? entObj.Layer.Color.Index : entObj.Color.Index;
                                if (setColorIndex > 0)
                                {
                                    target = setColorIndex;
                                }
                                // Example: a row CONTINUOUS with color 7 accepts an entity drawn
                                // with a BYLAYER linetype on a layer whose linetype is Continuous
                                // and whose color is 7, provided BYLAYER is allowed by the option.
                                isPass_Color = (target == colorIndex);
                            }
                            else
                            {
                                isPass_Color = true;
                            }
                        }
                        else
                        {
                            isPass_Color = false;
                        }
                        if (isPass_Color & isPass_LineType)
                        {
                            isPass = true;
                            break;
                        }

                    }
                }
                // Failures go under e_message03 for dimensions and under e_message04 otherwise.
                // The comment holds the entity's color index and linetype.
                if (!isPass)
                {
                    Console.WriteLine("Error: Line Type Check / {0}", entObj.ToString());
                    errorHandles.Add(entObj.Handle);
                    var preFix = entObj is Dimension ? DXFCK.Properties.Settings.Default.e_message03_ColorNum : DXFCK.Properties.Settings.Default.e_message04_LineColor;
                    if (!_errorDic.ContainsKey(preFix))
                    {
                        _errorDic.Add(preFix, new List<string>());
                    }
                    _errorDic[preFix].Add(BuildErrorMessage(entObj, preFix, String.Format("Color:{0} LineType:{1}", entObj.Color.Index, entObj.Linetype)));
                }
            }

            MaxProgress = oldMaxProgress;
            Progress = oldProgress;
        }

        /// <summary>
        /// 図面のレイヤー毎に記載されたスタイルチェック(入力オブジェクトはレイヤー単位)
        /// </summary>
        /// <param name="entObjs"></param>
        /// <param name="specStyle"></param>
        private void CheckStyle(IEnumerable<EntityObject> entObjs, IEnumerable<SpecContentElement> specStyle, List<string> errorHandles, int setColorIndex = -1)
        {
            // Saves the bar's values so the layer progress can be restored after this group.
            var oldProgress = Progress;
            var oldMaxProgress = MaxProgress;
            MaxProgress = entObjs.Count();
            Progress = 0;

            if (entObjs.Count() > 0) Console.WriteLine("Style:" + entObjs.Count().ToString());
            for (int iEntObj = 0; iEntObj < entObjs.Count(); iEntObj++)
            {
                var entObj = entObjs.ElementAt<EntityObject>(iEntObj);
                bool isPass = false;

                // Height -1 and empty text are the defaults for entities that are not text.
                double txtHeight = -1.0;
                string txt = "";
                if (entObj is Text)
                {
                    txtHeight = (entObj as Text).Height;
                    txt = (entObj as Text).Value;
                }
                else if (entObj is MText)
                {
                    txtHeight = (entObj as MText).Height;
                    // MText is checked on the part after the first ';', so a formatted value like
                    // \fX;Hello gives Hello. An MText with no ';' has empty text and passes.
                    if ((entObj as MText).Value.Split(';').Length > 1)
                    {
                        txt = (entObj as MText).Value.Split(';')[1];
                    }
                }
                else
                {
                    isPass = true;
                }

                // Blank text passes without any check, which also covers every entity that is not
                // text.
                if (string.IsNullOrEmpty(txt) || string.IsNullOrWhiteSpace(txt))
                {
                    isPass = true;
                }
                else
                {
                    // A BYBLOCK or BYLAYER linetype on text is reported under スタイルチェックエラー when the
                    // matching option disallows it, and the color and height checks are skipped.
                    if (entObj.Linetype.IsByBlock && !DXFCK.Properties.Settings.Default.useByBlock)
                    {
                        Console.WriteLine(entObjs.ToString(), "Erro: IsByBlock");
                        errorHandles.Add(entObj.Handle);
                        var ret = BuildErrorMessage(entObj, "スタイルチェックエラー", "ByBlockはチェック対象外");
                        if (!_errorDic.ContainsKey("スタイルチェックエラー"))
                        {
                            _errorDic.Add("スタイルチェックエラー", new List<string>());
                        }
                        _errorDic["スタイルチェックエラー"].Add(ret);
                        isPass = false;
                    }
                    else if (entObj.Linetype.IsByLayer && !DXFCK.Properties.Settings.Default.useByLayer)
                    {
                        Console.WriteLine(entObjs.ToString(), "Erro: IsByLayer");
                        errorHandles.Add(entObj.Handle);
                        var ret = BuildErrorMessage(entObj, "スタイルチェックエラー", "ByLayerはチェック対象外");
                        if (!_errorDic.ContainsKey("スタイルチェックエラー"))
                        {
                            _errorDic.Add("スタイルチェックエラー", new List<string>());
                        }
                        _errorDic["スタイルチェックエラー"].Add(ret);
                        isPass = false;
                    }
                    else
                    {
                        // isFreeStyle records that some row accepts any color. isFreeHeight
                        // records that some row's height equals the text height, whatever that
                        // row's color.
                        bool isFreeHeight = false, isFreeStyle = false;
                        for (int iSpec = 0; iSpec < specStyle.Count(); iSpec++)
                        {
                            SpecContentElement spcStyle = specStyle.ElementAt<SpecContentElement>(iSpec);
                            int colorIndex;
                            double height = 0.0;
                            bool isColor_Pass = false, isHeight_Pass = false;
                            // A row needs a numeric color to be considered at all. Color -1
                            // accepts any color; otherwise a non-negative setColorIndex replaces
                            // the entity's color index.
                            if (int.TryParse(spcStyle.Color, out colorIndex))
                            {
                                if (colorIndex == -1)
                                {
                                    isColor_Pass = true;
                                    isFreeStyle = true;
                                }
                                else
                                {
                                    if (setColorIndex < 0)
                                    {
                                        isColor_Pass = (entObj.Color.Index == colorIndex);
                                    }
                                    else
                                    {
                                        isColor_Pass = (setColorIndex == colorIndex);
                                    }
                                }
                                // Height "-1" accepts any height. Otherwise the text height must
                                // lie within THRESHOLD of the row's height.
                                if (spcStyle.WidthHeight == "-1")
                                {
                                    isHeight_Pass = true;
                                }
                                else if (double.TryParse(spcStyle.WidthHeight, out height))
                                {
                                    if (Math.Abs(txtHeight - height) < THRESHOLD)
                                    {
                                        isHeight_Pass = true;
                                        isFreeHeight = true;
                                    }
                                }
                            }
                            // A single row matching both color and height lets the entity pass.
                            if (isColor_Pass & isHeight_Pass)
                            {
                                isPass = true;
                                break;
                            }
                        }
                        // Without a full match, color and height are judged separately, each
                        // against all rows. With rows (color 1, height 3.5) and (color 2, height
                        // 5), color-1 text of height 5 writes no row, while color 3 at height 5
                        // writes only a color row.
                        if (!isPass)
                        {
                            string shiftTxt;

                            if (!isFreeStyle)
                            {
                                bool isAllowed = false;
                                int colorIndex = -1;
                                for (int i = 0; i < specStyle.Count(); i++)
                                {
                                    SpecContentElement spcStyle = specStyle.ElementAt<SpecContentElement>(i);
                                    if (int.TryParse(spcStyle.Color, out colorIndex))
                                    {
                                        if (colorIndex == -1)
                                        {
                                            isAllowed = true;
                                            break;
                                        }
                                        if (setColorIndex < 0)
                                        {
                                            if (entObj.Color.Index == colorIndex)
                                            {
                                                isAllowed = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            if (setColorIndex == colorIndex)
                                            {
                                                isAllowed = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (!isAllowed)
                                {
                                    // The color row carries the entity's own color index and the
                                    // text. The handle is added only once, even if the height also
                                    // fails.
                                    shiftTxt = BuildErrorMessage(entObj, DXFCK.Properties.Settings.Default.e_message03_ColorNum, String.Format("Color:{0} TEXT:{1}", entObj.Color.Index, txt));
                                    if (!_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message03_ColorNum))
                                    {
                                        _errorDic.Add(DXFCK.Properties.Settings.Default.e_message03_ColorNum, new List<string>());
                                    }
                                    _errorDic[DXFCK.Properties.Settings.Default.e_message03_ColorNum].Add(shiftTxt);
                                    Console.WriteLine(shiftTxt);
                                    if (!errorHandles.Contains(entObj.Handle))
                                    {
                                        errorHandles.Add(entObj.Handle);
                                    }
                                }
                            }
                            if (!isFreeHeight)
                            {
                                bool isAllowed = false;
                                double height = -1.0;
                                for (int i = 0; i < specStyle.Count(); i++)
                                {
                                    SpecContentElement spcStyle = specStyle.ElementAt<SpecContentElement>(i);
                                    // This scan treats -1 as any height after parsing, so a row
                                    // written as -1.0 also counts here.
                                    if (double.TryParse(spcStyle.WidthHeight, out height))
                                    {
                                        //FreeHeightのものを先に確認する
                                        if (height == -1.0)
                                        {
                                            isAllowed = true;
                                            break;
                                        }
                                        if (Math.Abs(txtHeight - height) < THRESHOLD)
                                        {
                                            isAllowed = true;
                                            break;
                                        }
                                    }
                                }
                                if (!isAllowed)
                                {
                                    // The height row carries the measured height and the text.
                                    shiftTxt = BuildErrorMessage(entObj, DXFCK.Properties.Settings.Default.e_message06_TextHeight, String.Format("Height:{0}  TEXT:{1}", txtHeight, txt));
                                    if (!_errorDic.ContainsKey(DXFCK.Properties.Settings.Default.e_message06_TextHeight))
                                    {
                                        _errorDic.Add(DXFCK.Properties.Settings.Default.e_message06_TextHeight, new List<string>());
                                    }
                                    _errorDic[DXFCK.Properties.Settings.Default.e_message06_TextHeight].Add(shiftTxt);
                                    Console.WriteLine(shiftTxt);
                                    if (!errorHandles.Contains(entObj.Handle))
                                    {
                                        errorHandles.Add(entObj.Handle);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            MaxProgress = oldMaxProgress;
            Progress = oldProgress;
        }

        /// <summary>
        /// 図面のレイヤー毎に記載されたフォントチェック(入力オブジェクトはレイヤー単位)
        /// </summary>
        /// <param name="entObjs"></param>
        /// <param name="specFonts"></param>
        private void CheckFont(IEnumerable<EntityObject> entObjs, IEnumerable<SpecContentElement> specFonts, List<string> errorHandles)
        {
            var oldProgress = Progress;
            var oldMaxProgress = MaxProgress;
            // The bar's maximum is borrowed for this group, and both values are restored at the
            // end.
            MaxProgress = entObjs.Count();
            if (entObjs.Count() > 0) Console.WriteLine("Font:" + entObjs.Count().ToString());
            for (int iEntObj = 0; iEntObj < entObjs.Count(); iEntObj++)
            {
                var entObj = entObjs.ElementAt<EntityObject>(iEntObj);
                bool isPass = false;

                string fontName;
                if (entObj is Text)
                {
                    // The font file of the text's style is what the rows are compared against.
                    fontName = (entObj as Text).Style.FontFile;
                }
                else if (entObj is MText)
                {
                    fontName = (entObj as MText).Style.FontFile;
                }
                else
                {
                    // Entities that are not text are skipped.
                    isPass = true;
                    continue;
                }
                // A BYBLOCK linetype is reported under フォントチェックエラー when disallowed, and no font
                // comparison is made.
                if (entObj.Linetype.IsByBlock && !DXFCK.Properties.Settings.Default.useByBlock)
                {
                    Console.WriteLine("Erro: IsByBlock {0}", entObj.Handle);
                    errorHandles.Add(entObj.Handle);
                    var ret = BuildErrorMessage(entObj, "フォントチェックエラー", "ByBlockはチェック対象外");
                    if (!_errorDic.ContainsKey("フォントチェックエラー"))
                    {
                        _errorDic.Add("フォントチェックエラー", new List<string>());
                    }
                    _errorDic["フォントチェックエラー"].Add(ret);
                    isPass = false;
                }
                else if (entObj.Linetype.IsByLayer && !DXFCK.Properties.Settings.Default.useByLayer)
                {
                    var ret_txt = "";
                    // For BYLAYER, a blank Text is skipped without a report, while a non-blank
                    // Text gets its value in the comment. MText is reported with the plain note
                    // only.
                    if (entObj is Text)
                    {
                        if (string.IsNullOrEmpty((entObj as Text).Value) || string.IsNullOrWhiteSpace((entObj as Text).Value))
                        {
                            continue;
                        }
                        else
                        {
                            ret_txt = (entObj as Text).Value;
                        }
                    }
                    Console.WriteLine("Erro: IsByLayer {0}", entObj.Handle);
                    errorHandles.Add(entObj.Handle);
                    if (entObj is Text)
                    {
                        ret_txt = "ByLayerはチェック対象外 TEXT:" + ret_txt;
                    }
                    else
                    {
                        ret_txt = "ByLayerはチェック対象外";
                    }
                    var ret = BuildErrorMessage(entObj, "フォントチェックエラー", ret_txt);

                    if (!_errorDic.ContainsKey("フォントチェックエラー"))
                    {
                        _errorDic.Add("フォントチェックエラー", new List<string>());
                    }
                    _errorDic["フォントチェックエラー"].Add(ret);
                    isPass = false;
                }
                else
                {
                    for (int iSpec = 0; iSpec < specFonts.Count(); iSpec++)
                    {
                        SpecContentElement specFont = specFonts.ElementAt<SpecContentElement>(iSpec);
                        bool isPass_type = false;
                        // A row's TypeName can list several fonts separated by '/', compared in
                        // upper case, and * accepts any font.
                        IEnumerable<string> specFontTypes = specFont.TypeName.Split(new char[] { '/' }).Select(x => x.ToUpper());
                        if (specFontTypes.Contains("*"))
                        {
                            isPass_type = true;
                        }
                        //白黒図などがShXフォントになることがあるため回避
                        else if (fontName.Contains(".shx"))
                        {
                            // The font file's name without its extension is compared, so abc.ttf
                            // matches a row ABC/DEF. The .shx branch compares the same way.
                            isPass_type = specFontTypes.Contains(Path.GetFileNameWithoutExtension(fontName.ToUpper()));
                        }
                        else
                        {
                            isPass_type = specFontTypes.Contains(Path.GetFileNameWithoutExtension(fontName.ToUpper()));
                        }
                        if (isPass_type)
                        {
                            isPass = isPass_type;
                            break;
                        }
                    }
                    if (!isPass)
                    {
                        // A font that matches no row is reported under e_message02, with the font
                        // file as the comment.
                        Console.WriteLine("Error: Font Type Check / {0}", entObj.ToString());
                        errorHandles.Add(entObj.Handle);
                        var preFix = DXFCK.Properties.Settings.Default.e_message02_FontFile;
                        var ret = BuildErrorMessage(entObj, DXFCK.Properties.Settings.Default.e_message02_FontFile, String.Format("fontFile: {0}", fontName));
                        if (!_errorDic.ContainsKey(preFix))
                        {
                            _errorDic.Add(preFix, new List<string>());
                        }
                        _errorDic[preFix].Add(ret);
                    }
                }
            }
            MaxProgress = oldMaxProgress;
            Progress = oldProgress;
        }
        #endregion

        #region ICommand
        /// <summary>
        /// 画面ロード時のコマンド
        /// </summary>
        public DelegateCommand LoadedCommand { get; private set; }

        /// <summary>
        /// コマンド Command
        /// </summary>
        private DelegateCommand _setLogFolderCommand;
        /// <summary>
        /// ログフォルダの指定コマンド
        /// </summary>
        public DelegateCommand SetLogFolderCommand
        {
            get
            {
                // The command is created on first access and then kept, so later accesses and the
                // IsChecking setter reach the same instance. Every command below follows the same
                // pattern.
                return _setLogFolderCommand ?? (_setLogFolderCommand =
                    new DelegateCommand(() =>
                    {
                        FolderBrowserDialog fd = new FolderBrowserDialog();

                        // The dialog opens at the folder currently saved in the settings.
                        fd.SelectedPath = DXFCK.Properties.Settings.Default.LogFolder;
                        fd.Description = "検査結果ファイル(.CSV)及び、エラー図面(.DXF)の保存場所を指定してください。";
                        fd.ShowNewFolderButton = true;

                        if (fd.ShowDialog() == DialogResult.OK)
                        {
                            // Assigning LogFolder already saves the setting through its setter,
                            // and the next two lines store the same value again.
                            LogFolder = fd.SelectedPath;
                            DXFCK.Properties.Settings.Default.LogFolder = fd.SelectedPath;
                            DXFCK.Properties.Settings.Default.Save();
                        }
                    },
                    () => !IsChecking));
            }
        }

        /// <summary>
        /// コマンド Command
        /// </summary>
        public DelegateCommand _openLogFolderCommand;

        /// <summary>
        /// ログフォルダを開くコマンド
        /// </summary>
        public DelegateCommand OpenLogFolderCommand
        {
            get
            {
                return _openLogFolderCommand ?? (_openLogFolderCommand =
                    new DelegateCommand(() =>
                    {
                        // Opens the log folder with the system shell through Process.Start.
                        System.Diagnostics.Process.Start(LogFolder);
                    },
                    () => !IsChecking));
            }
        }

        /// <summary>
        /// コマンド Command
        /// </summary>
        private DelegateCommand _showSpecificationCommand;
        /// <summary>
        /// 検査規則指定コマンド
        /// </summary>
        public DelegateCommand ShowSpecificationCommand
        {
            get
            {
                return _showSpecificationCommand ?? (_showSpecificationCommand =
                    new DelegateCommand(() =>
                    {
                        // Reopens the dialog on the current file and section when one is set, so
                        // the user can change them; otherwise a fresh dialog opens.
                        var window = string.IsNullOrEmpty(SpecFile) ? new SpecificationsWindow() : new SpecificationsWindow(SpecFile, SelectedSpec);
                        // Only a confirmed dialog, with ShowDialog returning true, updates the
                        // lists and the selection. Cancel or null leaves them as they were.
                        if (window.ShowDialog() ?? false)
                        {
                            SpecLayerList = window.SpecLayerList;
                            SpecList = window.SpecList;
                            SelectedSpec = window.SelectedSpec;
                            SpecFile = window.SpecFile;
                            // When no drawing has been added yet, the file picker follows straight
                            // away.
                            if (DxfList.Count == 0)
                            {
                                ShowAddDxfCommand.Execute();
                            }
                        }
                    },
                    () => !IsChecking));
            }
        }

        /// <summary>
        /// コマンド Command
        /// </summary>
        private DelegateCommand _showAddDxfCommand;
        /// <summary>
        /// 検査対象図面指定コマンド
        /// </summary>
        public DelegateCommand ShowAddDxfCommand
        {
            get
            {
                // Enabled only with a log folder and a specification file set and no run active.
                // The LogFolder, SpecFile and IsChecking setters each raise its CanExecuteChanged.
                return _showAddDxfCommand ?? (_showAddDxfCommand =
                    new DelegateCommand(() =>
                    {
                        // Several drawings can be picked at once, and the picker starts in the
                        // folder used last.
                        OpenFileDialog ofd = new OpenFileDialog();
                        ofd.DefaultExt = ".dxf";
                        ofd.Filter = "DXF File (.dxf)|*.dxf";
                        ofd.Multiselect = true;
                        ofd.InitialDirectory = DXFCK.Properties.Settings.Default.DxfFolder;
                        if (ofd.ShowDialog() == DialogResult.OK)
                        {
                            foreach (string fn in ofd.FileNames)
                            {
                                // Each drawing is bound to the specification file and section
                                // selected at this moment. Drawings added later under another
                                // section keep their own rules in the same run, and the Rule
                                // column reads like rules.txt(A).
                                DxfTarget d = new DxfTarget
                                {
                                    TargetFilePath = fn,
                                    FileName = Path.GetFileName(fn),
                                    Rule = Path.GetFileName(SpecFile) + "(" + SelectedSpec + ")",
                                    SpecFilePath = SpecFile,
                                    Section = SelectedSpec,
                                    LogFilePath = LogFolder
                                };
                                DxfList.Add(d);
                            }
                            // The last drawing added becomes the selected one.
                            SelectedDxf = DxfList.Last<DxfTarget>();
                            // FileName is the first selected file, so its folder is remembered for
                            // next time.
                            DXFCK.Properties.Settings.Default.DxfFolder = Path.GetDirectoryName(ofd.FileName);
                            DXFCK.Properties.Settings.Default.Save();
                        }
                    },
                    () => !string.IsNullOrEmpty(LogFolder) && !string.IsNullOrEmpty(SpecFile) && !IsChecking));
            }
        }

        /// <summary>
        /// コマンド Command
        /// </summary>
        private DelegateCommand _removeDxfCommand;
        /// <summary>
        /// Dxfを取り消すコマンド
        /// </summary>
        public DelegateCommand RemoveDxfCommand
        {
            get
            {
                return _removeDxfCommand ?? (_removeDxfCommand =
                    new DelegateCommand(() =>
                    {
                        // Removes the selected drawing and, if any remain, selects the first of
                        // them.
                        DxfList.Remove(SelectedDxf);
                        if (DxfList.Count > 0) SelectedDxf = DxfList.ElementAt<DxfTarget>(0);
                    },
                    () => SelectedDxf != null && !IsChecking));
            }
        }

        /// <summary>
        /// コマンド Command
        /// </summary>
        private DelegateCommand _removeDxfAllCommand;
        /// <summary>
        /// Dxfを全て取り消すコマンド
        /// </summary>
        public DelegateCommand RemoveDxfAllCommand
        {
            get
            {
                return _removeDxfAllCommand ?? (_removeDxfAllCommand =
                    new DelegateCommand(() =>
                    {
                        // Clears every target. The command is enabled only while a drawing is
                        // selected.
                        DxfList.Clear();
                    },
                    () => SelectedDxf != null && !IsChecking));
            }
        }

        /// <summary>
        /// コマンド Command
        /// </summary>
        private DelegateCommand _showOptionCommand;
        /// <summary>
        /// 検査オプション指定コマンド
        /// </summary>
        public DelegateCommand ShowOptionCommand
        {
            get
            {
                return _showOptionCommand ?? (_showOptionCommand =
                    new DelegateCommand(() =>
                    {
                        // Opens the option dialog; this view model takes no value back from it.
                        var window = new OptionWindow();
                        if (window.ShowDialog() ?? false)
                        {
                        }
                    },
                    () => !IsChecking));
            }
        }

        /// <summary>
        /// コマンド Command
        /// </summary>
        private DelegateCommand _checkStartCommand;
        /// <summary>
        /// 検査開始コマンド
        /// </summary>
        public DelegateCommand CheckStartCommand
        {
            get
            {
                return _checkStartCommand ?? (_checkStartCommand =
                    new DelegateCommand(() =>
                    {
                        // The check runs on a thread-pool task, so the dialog command returns at
                        // once. DoSpecifyCheck updates the bound properties from that task, and
                        // any exception escaping it is shown in a message box.
                        Task.Run(() =>
                        {
                            try
                            {
                                DoSpecifyCheck();
                            }
                            catch (Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message);
                            }
                        });
                    },
                    () => !IsChecking));
            }
        }

        /// <summary>
        /// コマンド Command
        /// </summary>
        private DelegateCommand _stopCommand;
        /// <summary>
        /// 断念コマンド
        /// </summary>
        public DelegateCommand StopCommand
        {
            get
            {
                return _stopCommand ?? (_stopCommand =
                    new DelegateCommand(() =>
                    {
                        // Only clears the flag. DoSpecifyCheck notices after finishing the current
                        // layer and again after finishing the current drawing.
                        IsChecking = false;
                    },
                    () => IsChecking));
            }
        }

        /// <summary>
        /// 閉じるコマンド Command
        /// </summary>
        private DelegateCommand _closeCommand;

        /// <summary>
        /// 閉じるボタンにバインドされるメソッド
        /// </summary>
        public DelegateCommand CloseCommand
        {
            get
            {
                return _closeCommand ?? (_closeCommand =
                    new DelegateCommand(() =>
                    {
                        // CloseAction is supplied from outside, which can set it because its
                        // setter is internal.
                        CloseAction.Invoke();
                    },
                    () => !IsChecking));
            }
        }
        #endregion

        #region Props
        /// <summary>
        /// エラー、ワーンＤｉｃｔｉｏｎａｒｙ
        /// </summary>
        Dictionary<string, List<string>> _errorDic = new Dictionary<string, List<string>>();
        /// <summary>
        /// Warning rows keyed by warning message, in the same row layout as errors; _errorDic above
        /// is the error counterpart. Both are cleared for each target and filled by the Check
        /// methods.
        /// </summary>
        Dictionary<string, List<string>> _warnDic = new Dictionary<string, List<string>>();

        /// <summary>
        /// エラー詳細レポート検査結果CSV
        /// </summary>
        List<Dictionary<DxfTarget, Dictionary<string, List<string>>>> _checkResultList = new List<Dictionary<DxfTarget, Dictionary<string, List<string>>>>();
        /// <summary>
        /// Exposed read-only. DoSpecifyCheck clears it at the start of a run.
        /// </summary>
        public List<Dictionary<DxfTarget, Dictionary<string, List<string>>>> CheckResultList
        {
            get { return _checkResultList; }
        }

        /// <summary>
        /// 検査対象図面のグリッドです
        /// </summary>
        bool _isGridViewSelected = false;
        public bool IsGridViewSelected
        {
            get { return _isGridViewSelected; }
            // Set true by DoSpecifyCheck as it selects each target in turn.
            set { SetProperty<bool>(ref _isGridViewSelected, value); }
        }

        /// <summary>
        /// エラー図面のハンドル
        /// </summary>
        List<string> _dxfErrorHandle = new List<string>();

        /// <summary>
        /// 検査ログとエラー情報ファイルを出力するフォルダ
        /// </summary>
        string _logFolder = null;
        public string LogFolder
        {
            get { return _logFolder; }
            set
            {
                // Each assignment also writes the value to the application settings and
                // re-evaluates ShowAddDxfCommand, which needs a folder.
                SetProperty<string>(ref _logFolder, value);
                ShowAddDxfCommand.RaiseCanExecuteChanged();
                DXFCK.Properties.Settings.Default.LogFolder = LogFolder;
                DXFCK.Properties.Settings.Default.Save();
            }
        }
        /// <summary>
        /// 検査規則ファイルパス
        /// </summary>
        string _specFile = null;
        public string SpecFile
        {
            get { return _specFile; }
            set
            {
                SetProperty<string>(ref _specFile, value);
                // A newly set specification file can enable ShowAddDxfCommand.
                ShowAddDxfCommand.RaiseCanExecuteChanged();
            }
        }
        /// <summary>
        /// 検査規則ファイルから選択された検査規則レコード
        /// </summary>
        string _selectedSpec = null;
        public string SelectedSpec
        {
            get { return _selectedSpec; }
            set
            {
                // Set from the specification dialog and copied into each DxfTarget added
                // afterwards.
                SetProperty<string>(ref _selectedSpec, value);
            }
        }

        /// <summary>
        /// 検査対象図面のリスト
        /// </summary>
        DxfTarget _selectedDxf = null;
        public DxfTarget SelectedDxf
        {
            get { return _selectedDxf; }
            set
            {
                SetProperty<DxfTarget>(ref _selectedDxf, value);
                // Both remove commands depend on a selection, so they are re-evaluated here.
                RemoveDxfCommand.RaiseCanExecuteChanged();
                RemoveDxfAllCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// 検査対象図面のリストです
        /// </summary>
        ObservableCollection<DxfTarget> _dxfList = new ObservableCollection<DxfTarget>();
        public ObservableCollection<DxfTarget> DxfList
        {
            get { return _dxfList; }
            set { SetProperty<ObservableCollection<DxfTarget>>(ref _dxfList, value); }
        }

        /// <summary>
        /// 検査規則のレイヤーリストです
        /// </summary>
        ObservableCollection<SpecLayer> _specLayerList = new ObservableCollection<SpecLayer>();
        public ObservableCollection<SpecLayer> SpecLayerList
        {
            get { return _specLayerList; }
            set { SetProperty<ObservableCollection<SpecLayer>>(ref _specLayerList, value); }
        }

        /// <summary>
        /// 検査規則リストです
        /// </summary>
        ObservableCollection<string> _specList = new ObservableCollection<string>();
        public ObservableCollection<string> SpecList
        {
            get { return _specList; }
            set { SetProperty<ObservableCollection<string>>(ref _specList, value); }
        }

        /// <summary>
        /// 閉じるアクションです。
        /// </summary>
        public Action CloseAction { get; internal set; }

        /// <summary>
        /// プログレスバーの最大値です。
        /// </summary>
        int _maxProgress = int.MaxValue;
        public int MaxProgress
        {
            get { return _maxProgress; }
            set { SetProperty<int>(ref _maxProgress, value); }
        }

        /// <summary>
        /// プログレスバーの進捗値です。
        /// </summary>
        int _progress = 0;
        public int Progress
        {
            get { return _progress; }
            // Advanced per layer during a run and per dictionary key during the tally.
            set { SetProperty<int>(ref _progress, value); }
        }

        /// <summary>
        /// プログレスバーのメッセージです。
        /// </summary>
        string _message = "";
        public string Message
        {
            get { return _message; }
            set { SetProperty<string>(ref _message, value); }
        }

        /// <summary>
        /// 処理中かを取得します。
        /// </summary>
        bool _isChecking = false;
        public bool IsChecking
        {
            get
            {
                return _isChecking;
            }
            set
            {
                // SetProperty notifies only on a real change, but all ten commands are
                // re-evaluated on every assignment, since each CanExecute reads IsChecking.
                SetProperty<bool>(ref _isChecking, value);
                CloseCommand.RaiseCanExecuteChanged();
                StopCommand.RaiseCanExecuteChanged();
                ShowOptionCommand.RaiseCanExecuteChanged();
                ShowAddDxfCommand.RaiseCanExecuteChanged();
                RemoveDxfCommand.RaiseCanExecuteChanged();
                RemoveDxfAllCommand.RaiseCanExecuteChanged();
                ShowSpecificationCommand.RaiseCanExecuteChanged();
                CheckStartCommand.RaiseCanExecuteChanged();
                SetLogFolderCommand.RaiseCanExecuteChanged();
                OpenLogFolderCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Set for each target just before loading. It is a plain field with no change
        /// notification.
        /// </summary>
        bool _isDXF_Error = false;

        /// <summary>
        /// DXFファイルの読み込みに失敗したかを取得・設定します。
        /// </summary>
        public bool IsDXF_Error
        {
            get { return _isDXF_Error; }
            set { _isDXF_Error = value; }
        }


        #endregion
    }
}
