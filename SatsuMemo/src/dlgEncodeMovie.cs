/*
 * Turns a captured item's frame images, with optional audio, into one movie file by running
 * ffmpeg.exe from the application folder on a BackgroundWorker. The Encode click calls
 * PrepareEncoding on the UI thread, which fixes the compose mode, the frame range and the progress
 * maximum, and then starts the worker. The worker composes frames if needed, writes a list file of
 * frame paths, builds the command line and runs the process, reading its stderr for progress. The
 * completion handler copies the result when SaveToFile is set, calls the OnEncoded hook and sets
 * DialogResult. UI-thread state such as mLog and the progress bar is only touched through Invoke
 * from the worker and reader threads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;

using SatsuMemoLib;

namespace SatsuMemo
{
    public partial class dlgEncodeMovie : frmBase
    {
        /// <summary>
        /// One selectable output format: ext is the file extension used for the output path and
        /// file filters, id is passed after -vcodec, and desc is the text shown in cmbFormat and in
        /// filters.
        /// </summary>
        private class CodecInfo
        {
            public string ext;
            public string id;
            public string desc;

            public CodecInfo(string inExt, string inId, string inDesc)
            {
                ext = inExt; id = inId; desc = inDesc;
            }
        }
        /// <summary>
        /// Shared by all dialogs and filled once by SupportedCodecs; EncodedFileFilter,
        /// EncodedFileExt and UpdateControls index it directly, so they depend on the constructor
        /// having built it first.
        /// </summary>
        private static List<CodecInfo> mCodecList;
        /// <summary>
        /// The order of entries here is the order of cmbFormat items, so a cmbFormat index is also
        /// an index into this list.
        /// </summary>
        private static List<CodecInfo> SupportedCodecs
        {
            get
            {
                if (mCodecList == null)
                {
                    mCodecList = new List<CodecInfo>();
                    mCodecList.Add(new CodecInfo("mp4", "mpeg4", "MPEG-4"));
                    mCodecList.Add(new CodecInfo("mpg", "mpeg2video", "MPEG-2"));
                    mCodecList.Add(new CodecInfo("wmv", "wmv2", "Windows Media Video 8"));
                }
                return mCodecList;
            }
        }

        /// <summary>
        /// Joins one filter per codec with '|', giving e.g.
        /// "MPEG-4(*.mp4)|*.mp4|MPEG-2(*.mpg)|*.mpg|..." for a file dialog.
        /// </summary>
        public static string FileFilter
        {
            get
            {
                var filters = SupportedCodecs.ConvertAll((info) => String.Format("{0}(*.{1})|*.{1}", info.desc, info.ext));
                return string.Join("|", filters.ToArray());
            }
        }
        /// <summary>
        /// Builds the filter for the selected format only; cmbFormat must have a selection, which
        /// the constructor sets to 0 when any codec exists.
        /// </summary>
        public string EncodedFileFilter
        {
            get
            {
                var codecInfo = mCodecList[cmbFormat.SelectedIndex];
                return String.Format("{0}(*.{1})|*.{1}", codecInfo.desc, codecInfo.ext);
            }
        }
        public string EncodedFileExt
        {
            get
            {
                return mCodecList[cmbFormat.SelectedIndex].ext;
            }
        }

        /// <summary>
        /// When true, Encode first asks for a save path and completion copies the encoded file
        /// there; it also keeps the OS warning hidden.
        /// </summary>
        public bool SaveToFile = false;
        /// <summary>
        /// List file handed to ffmpeg as its image2 input; created on the first encode, reused by
        /// later encodes of this dialog and registered for deletion at termination.
        /// </summary>
        protected string mTempFile = string.Empty;
        /// <summary>
        /// Extra arguments placed just before the output path; empty means none. Protected so a
        /// derived dialog can add its own.
        /// </summary>
        protected string mAddCommand = String.Empty;
        /// <summary>
        /// Holds the command line and every output line; written only on the UI thread.
        /// </summary>
        protected StringBuilder mLog = new StringBuilder();
        // One count for each of the encoder's two output readers, signalled at its end of stream.
        private System.Threading.CountdownEvent mOutputEnded;
        /// <summary>
        /// Starts as the item's frame files; in compose mode CreateFrameFileList replaces it with
        /// the composed copies.
        /// </summary>
        private string[] mFrameFileList;
        /// <summary>
        /// Must be set before the dialog loads, since Load reads its frames and range.
        /// </summary>
        internal CaptureItem CurrentItem;
        /// <summary>
        /// Start and end of the range in the unit GetTimeFromFrameIndex returns; 0 means the range
        /// is not limited on that side.
        /// </summary>
        public double MovieStartTime = 0;
        public double MovieEndTime = 0;

        /// <summary>
        /// Inclusive frame range set by PrepareEncoding only when an end time is given; an end
        /// index of 0 makes CreateFrameFileList use every frame.
        /// </summary>
        private int mFrameStartIndex;
        private int mFrameEndIndex;

        /// <summary>
        /// Turns both preset radio buttons on or off together.
        /// </summary>
        public bool EnablePreset
        {
            set
            {
                rbAndroid.Enabled = value;
                rbiPhone.Enabled = value;
            }
        }

        /// <summary>
        /// Temporary folder for composed frames, created per encode and removed by
        /// DeleteFrameFileList.
        /// </summary>
        private string ComposedFolder;
        /// <summary>
        /// Index 0 (0x0) is the best-fit entry; the other sizes are candidates for that search and
        /// explicit choices, in the same order as cmbSizeList.
        /// </summary>
        private Size[] mSizeList = new Size[]{
            new Size(0, 0),

            new Size(1920,1080),
            new Size(1440,1080),

            new Size(1280, 720),
            new Size(1080, 720),

            new Size(720,576),
            new Size(720,480),
            new Size(640,480),
            new Size(512,384),
            new Size(480,576),
            new Size(480,480),
            new Size(480, 320),
            new Size(480, 272),
            new Size(368, 208),

            new Size(352, 288),
            new Size(352, 240),
            new Size(320, 240),
            new Size(220, 176),
            new Size(176, 144),
            new Size(160,112)};

        /// <summary>
        /// Fills both combo boxes and selects their first entries, so a format and the best-fit
        /// size are chosen before Load.
        /// </summary>
        public dlgEncodeMovie()
        {
            InitializeComponent();

            SupportedCodecs.ForEach((info) => cmbFormat.Items.Add(info.desc));
            if (cmbFormat.Items.Count > 0)
            {
                cmbFormat.SelectedIndex = 0;
            }

            // Width 0 becomes the best-fit label; other sizes read "WxH", which is the text the
            // preset handlers look up.
            var list = Array.ConvertAll(mSizeList, (size) => (size.Width != 0) ? string.Format("{0}x{1}", size.Width, size.Height) : "最適サイズ（ピクセル等倍）");
            cmbSizeList.Items.AddRange(list);
            cmbSizeList.SelectedIndex = 0;
        }

        #region events
        /// <summary>
        /// While the worker is busy, a user close asks whether to stop encoding; the close is
        /// refused as long as the worker is still running, even after CancelAsync, and the
        /// completion handler then ends the dialog.
        /// </summary>
        private void dlgEncodeMovie_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 閉じないようにする
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (workerProcess.IsBusy && DialogResult.Yes == MessageBox.Show(this, "エンコードを中止しますか？", ProductName, MessageBoxButtons.YesNo))
                {
                    workerProcess.CancelAsync();
                }
                e.Cancel = workerProcess.IsBusy;
            }
        }

        /// <summary>
        /// mFrameFileList is set before the times are derived, because GetTimeFromFrameIndex reads
        /// it.
        /// </summary>
        private void dlgEncodeMovie_Load(object sender, EventArgs e)
        {
            Common.GAScreen(this, Common.ScreenName.画像エンコード);

            mFrameFileList = CurrentItem.MovieFiles;

            // A frame index of 0 is treated as no limit and gives time 0.
            MovieStartTime = (CurrentItem.FrameStart == 0) ? 0 : GetTimeFromFrameIndex(CurrentItem.FrameStart);
            MovieEndTime = (CurrentItem.FrameEnd == 0) ? 0 : GetTimeFromFrameIndex(CurrentItem.FrameEnd);
            UpdateControls();
        }
        /// <summary>
        /// Enables the detail panel and the two numeric inputs to match their switches, and
        /// refreshes the warning label.
        /// </summary>
        private void UpdateControls()
        {
            pnlDetail.Enabled = rbDetail.Checked;
            udFPS.Enabled = chkFps.Checked;
            udBitrate.Enabled = chkBitrate.Checked;

            string ext = "";
            if (cmbFormat.SelectedIndex >= 0)
            {
                ext = mCodecList[cmbFormat.SelectedIndex].ext;
            }

            // The warning shows only when not saving to a file, the OS major version is below 6
            // and the format is not wmv.
            lblWarning.Visible = (!SaveToFile && Environment.OSVersion.Version.Major < 6 && ext != "wmv");
        }
        #region preset
        private void chkFps_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void chkBitrate_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so this applies the preset either way.
        /// "640x480" is item 7 of cmbSizeList; the first format, 768 kbit/s and 25 fps are also
        /// set.
        /// </summary>
        private void rbiPhone_CheckedChanged(object sender, EventArgs e)
        {
            cmbSizeList.SelectedIndex = cmbSizeList.Items.IndexOf("640x480");
            cmbFormat.SelectedIndex = 0;
            chkBitrate.Checked = true;
            udBitrate.Value = 768;

            chkFps.Checked = true;
            udFPS.Value = 25;
            UpdateControls();
        }

        /// <summary>
        /// Applies the same values as the other preset handler.
        /// </summary>
        private void rbAndroid_CheckedChanged(object sender, EventArgs e)
        {
            cmbSizeList.SelectedIndex = cmbSizeList.Items.IndexOf("640x480");
            cmbFormat.SelectedIndex = 0;
            chkBitrate.Checked = true;
            udBitrate.Value = 768;

            chkFps.Checked = true;
            udFPS.Value = 25;
            UpdateControls();
        }
        #endregion

        /// <summary>
        /// Runs on a reader thread for each stderr line; the action parses it on the UI thread, and
        /// IgnoreError drops any failure while logging or parsing.
        /// </summary>
        private void proc_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            var action = new Common.Action(() => Common.IgnoreError(() =>
            {
                mLog.AppendLine(e.Data);

                // Progress lines read like "frame=  120 ... drop=3". Splitting on '=' and spaces
                // turns each key and its value into neighbouring tokens. The loop stops one token
                // early so that tokens[i + 1] always exists.
                var tokens = e.Data.Split(new[] { '=', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Each value starts at 0, so a line with only frame= or only drop= still gives
                // progress. For "frame=  120 fps= 25 drop=3" the tokens give frame 120 and drop 3,
                // and UpdateProgress receives 123.
                int frame = 0, drop = 0;
                bool progressFound = false;
                for (int i = 0; i < (tokens.Length - 1); i++)
                {
                    switch (tokens[i])
                    {
                        case "frame":
                            if (!int.TryParse(tokens[i + 1], out frame))
                            {
                                frame = 0;
                                continue;
                            }
                            progressFound = true;
                            continue;

                        case "drop":
                            if (!int.TryParse(tokens[i + 1], out drop))
                            {
                                drop = 0;
                                continue;
                            }
                            progressFound = true;
                            continue;
                    }
                }
                if (progressFound)
                {
                    UpdateProgress(frame + drop);
                }
            }));

            // Null data marks the end of the stream. Other lines are passed to the UI thread
            // because mLog and the progress bar are touched there.
            // A cancel closes the dialog without waiting, so no line is passed on once it is asked
            // for, nor once the worker has ended (which clears CancellationPending).
            if (e.Data == null)
            {
                mOutputEnded.Signal();
            }
            else if (!workerProcess.CancellationPending && workerProcess.IsBusy)
            {
                Invoke(action);
            }
        }

        /// <summary>
        /// Stdout lines are only logged; progress comes from stderr. A null line signals the same
        /// countdown as stderr.
        /// </summary>
        private void proc_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            var action = new Common.Action(() =>
            {
                try
                {
                    mLog.AppendLine(e.Data);
                }
                catch (Exception) { }
            });

            if (e.Data == null)
            {
                mOutputEnded.Signal();
            }
            else if (!workerProcess.CancellationPending && workerProcess.IsBusy)
            {
                Invoke(action);
            }
        }

        #region encoding
        /// <summary>
        /// Runs on the worker thread. The combo selections are read through Invoke; a size index of
        /// 0 leaves selectedSize empty, which selects the best-fit search below.
        /// </summary>
        private void workerProcess_DoWork(object sender, DoWorkEventArgs e)
        {
            CodecInfo codecInfo = null;
            var selectedSize = Size.Empty;
            Invoke(new Common.Action(() =>
            {
                codecInfo = SupportedCodecs[cmbFormat.SelectedIndex];
                if (cmbSizeList.SelectedIndex > 0)
                {
                    selectedSize = mSizeList[cmbSizeList.SelectedIndex];
                }
            }));

            var codec = codecInfo.id;

            // The list file is created only on the first encode and overwritten by
            // CreateFrameFileList on later ones.
            if (mTempFile.Length == 0)
            {
                mTempFile = Common.MakeTemporaryFilename("smtf{0}.imglst");
                Common.DeleteFileOnTerminate(mTempFile);
            }
            var audioFile = CurrentItem.AudioFilename;
            // The output path is the item's encoded filename with the selected codec's extension;
            // the completion handler rebuilds the same path.
            var encodedFilename = Path.ChangeExtension(CurrentItem.EncodedFilename, "." + codecInfo.ext);

            // Must run before reading mFrameFileList[0], since in compose mode it replaces the
            // list. An empty list makes the next step throw, which the completion handler reports
            // as a failure.
            CreateFrameFileList();

            var imageSize = Size.Empty;
            using (var image = Image.FromFile(mFrameFileList[0]))
            {
                imageSize = image.Size;
            }

            var ffmpeg = Path.Combine(Application.StartupPath, "ffmpeg.exe");

            var lstCommand = new List<string>();
            // The image2 demuxer reads the list file as the video input.
            lstCommand.Add("-f image2");
            lstCommand.Add(string.Format("-i \"{0}\"", mTempFile));

            // Audio is added only when sound is wanted and the item's audio file exists; wmv
            // codecs also get wmav1 audio.
            if (!chkNoSound.Checked && File.Exists(audioFile))
            {
                lstCommand.Add(string.Format("-i \"{0}\"", audioFile));
                if (codec.StartsWith("wmv"))
                {
                    lstCommand.Add("-acodec wmav1");
                }
            }

            lstCommand.Add("-y");
            lstCommand.Add(string.Format("-vcodec {0}", codec));

            if (chkFps.Checked)
            {
                lstCommand.Add(string.Format("-r {0}", udFPS.Value));
            }

            if (chkBitrate.Checked)
            {
                lstCommand.Add(string.Format("-b {0}kb", udBitrate.Value));
            }

            // Trims only when the start is non-zero, passing the length as -t; start 2.5 and end
            // 10 give -ss 2.5 -t 7.5.
            if (MovieStartTime != 0)
            {
                lstCommand.Add(string.Format("-ss {0}", MovieStartTime));
                lstCommand.Add(string.Format("-t {0}", MovieEndTime - MovieStartTime));
            }

            var scaledSize = Size.Empty;
            /*
             * 出力サイズが未指定の場合は、元画像が入る最小のサイズを選び、
             * 元画像はそのままの大きさで余白をパディングする
             * 
             * 指定されている場合は、縦横比を保ったまま内接するサイズに縮小して
             * 余白をパディングする
             */
            if (selectedSize.Width == 0)
            {
                // Best fit keeps sizes at least as large as the image in both directions and sorts
                // by total slack, ties going to the more even slack. For a 600x400 image, 640x480
                // has slack 40+80=120, below 720x480 at 200, so it wins.
                var scaleList = Array.FindAll(mSizeList, (V) => V.Width >= imageSize.Width && V.Height >= imageSize.Height);
                Array.Sort(scaleList, (V1, V2) =>
                {
                    var baseLength = (V1.Width - imageSize.Width) + (V1.Height - imageSize.Height);
                    var subLength = (V2.Width - imageSize.Width) + (V2.Height - imageSize.Height);

                    if (baseLength != subLength)
                    {
                        return baseLength - subLength;
                    }

                    var baseCheck = Math.Abs((V1.Width - imageSize.Width) - (V1.Height - imageSize.Height));
                    var subCheck = Math.Abs((V2.Width - imageSize.Width) - (V2.Height - imageSize.Height));
                    return baseCheck - subCheck;
                });

                // No size holds the image, so it is shrunk into 640x480 instead.
                if (scaleList.Length == 0)
                {
                    selectedSize = new Size(640, 480);
                    scaledSize = Common.InscribedSize(imageSize, selectedSize);
                }
                else
                {
                    // A size was found, so the image keeps its own pixels and only padding is
                    // added.
                    selectedSize = scaleList[0];
                    scaledSize = imageSize;
                }
            }
            else
            {
                scaledSize = Common.InscribedSize(imageSize, selectedSize);
            }
            
            // The frame is scaled to scaledSize, then padded out to selectedSize. For 600x400 in
            // 640x480, -padleft/-padright are 20 each and -padtop/-padbottom are 40 each.
            lstCommand.Add(string.Format("-s {0}x{1}", scaledSize.Width, scaledSize.Height));

            // An odd gap puts the extra pixel on the right: a gap of 5 gives -padleft 2 and
            // -padright 3. The same split applies to top and bottom.
            if (scaledSize.Width != selectedSize.Width)
            {
                var padWidth = selectedSize.Width - scaledSize.Width;
                lstCommand.Add(string.Format("-padleft {0}", padWidth / 2));
                lstCommand.Add(string.Format("-padright {0}", padWidth - padWidth / 2));
            }

            if (scaledSize.Height != selectedSize.Height)
            {
                var padHeight = selectedSize.Height - scaledSize.Height;
                lstCommand.Add(string.Format("-padtop {0}", padHeight / 2));
                lstCommand.Add(string.Format("-padbottom {0}", padHeight - padHeight / 2));
            }

            if (mAddCommand.Length > 0)
            {
                lstCommand.Add(mAddCommand);
            }

            lstCommand.Add(string.Format("\"{0}\"", encodedFilename));

            // Arguments are joined with single spaces; file paths were quoted so spaces in them
            // survive.
            var commandLine = string.Join(" ", lstCommand.ToArray());
            Invoke(new Common.Action(() =>
            {
                mLog.AppendLine(string.Format("[CommandLine]{0} {1}", ffmpeg, commandLine));
            }));

            // Created before Start because both reader handlers signal it as soon as their streams
            // end.
            mOutputEnded = new System.Threading.CountdownEvent(2);
            var proc = new Process();
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardInput = true;
            proc.StartInfo.RedirectStandardError = true;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.OutputDataReceived += proc_OutputDataReceived;
            proc.ErrorDataReceived += proc_ErrorDataReceived;
            proc.StartInfo.FileName = ffmpeg;
            proc.StartInfo.Arguments = commandLine;
            proc.StartInfo.CreateNoWindow = true;

            // If a cancel arrived before this point, the process is never started and both wait
            // loops are skipped.
            if (!workerProcess.CancellationPending)
            {
                proc.Start();
                proc.BeginOutputReadLine();
                proc.BeginErrorReadLine();
            }
            // Polls in 500 ms steps so a cancel request is noticed within about half a second.
            while (!workerProcess.CancellationPending)
            {
                if (proc.WaitForExit(500))
                {
                    break;
                }
            }

            // 出力の最後の行まで受け取ってから終える（閉じたダイアログにInvokeしないように）。
            // 中止されたら待たない
            while (!workerProcess.CancellationPending && !mOutputEnded.Wait(500))
            {
            }

            if (workerProcess.CancellationPending)
            {
                e.Cancel = true;
                // IgnoreError keeps a failing Kill, such as one on a process that already exited,
                // from turning the cancel into an error.
                Common.IgnoreError(() => proc.Kill());
            }
            proc.Dispose();

            DeleteFrameFileList();
        }

        /// <summary>
        /// Reads the time from the frame file's name and divides it by 1000, giving the unit used
        /// for MovieStartTime, MovieEndTime and the -ss/-t arguments.
        /// </summary>
        private double GetTimeFromFrameIndex(int frameIndex)
        {
            return CaptureItem.GetTimeFromFrameFile(mFrameFileList[frameIndex]) / 1000.0;
        }

        /// <summary>
        /// Must run on the UI thread before RunWorkerAsync, because the worker reads ComposeMode
        /// and the frame range set here.
        /// </summary>
        private void PrepareEncoding()
        {
            CurrentItem.DeleteEncodedFile();

            progressBar1.Value = 0;
            ComposeMode = CurrentItem.NeedComposeImage();
            int frameCount = mFrameFileList.Length;

            if (MovieEndTime != 0)
            {
                ComposeMode = true; // 時間指定をしたら強制的にビテットマップ化する

                // The end moves to the frame at or after its time and the start to the frame at or
                // before it. With frames at 0, 1, 2 and 3 and a range of 1.5 to 2.5, the indices
                // are 1 and 3 and the count is 3.
                mFrameEndIndex = IndexOfNext(MovieEndTime);
                mFrameStartIndex = IndexOfPrev(MovieStartTime);
                frameCount = (mFrameEndIndex - mFrameStartIndex) + 1;
            }

            // Composing adds one step per frame before ffmpeg reports, so the maximum is doubled;
            // 100 frames give 200.
            if (ComposeMode)
            {
                progressBar1.Maximum = frameCount * 2;
            }
            else
            {
                progressBar1.Maximum = frameCount;
            }
        }

        /// <summary>
        /// Scans from the first frame for the first one whose time is equal to or later than
        /// inTime; it returns the last index if none is.
        /// </summary>
        private int IndexOfNext(double inTime)
        {
            int ret = mFrameFileList.Length - 1;
            for (int i = 0; i < mFrameFileList.Length; ++i)
            {
                var fileTime = GetTimeFromFrameIndex(i);
                if (fileTime == inTime)
                {
                    ret = i;
                    break;
                }
                else if (fileTime > inTime)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the frame equal to inTime, otherwise the one before the first later frame; if
        /// that later frame is the first one, the result stays 0.
        /// </summary>
        private int IndexOfPrev(double inTime)
        {
            int ret = 0;
            for (int i = 0; i < mFrameFileList.Length; ++i)
            {
                var fileTime = GetTimeFromFrameIndex(i);
                if (fileTime == inTime)
                {
                    ret = i;
                    break;
                }
                else if (fileTime > inTime)
                {
                    ret = i;
                    if (ret > 0)
                    {
                        --ret;
                    }
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Called on the UI thread with ffmpeg's frame count. In compose mode the composing steps
        /// are added first, and the value is capped at the maximum, so extra reported frames cannot
        /// overflow the bar.
        /// </summary>
        private void UpdateProgress(int inFrames)
        {
            if (ComposeMode)
            {
                inFrames += mFrameFileList.Length;
            }
            progressBar1.Value = Math.Min(progressBar1.Maximum, inFrames);
        }

        /// <summary>
        /// Default before the first PrepareEncoding, which resets it from the item on each encode.
        /// </summary>
        private bool ComposeMode = true;
        /// <summary>
        /// Removes the composed PNGs and their folder; nothing is removed when frames were used
        /// directly.
        /// </summary>
        private void DeleteFrameFileList()
        {
            if (ComposeMode)
            {
                // 変換前に作成したファイルを削除
                if (Directory.Exists(ComposedFolder))
                {
                    foreach (var file in Directory.GetFiles(ComposedFolder, "*.png"))
                    {
                        Common.FileDelete(file);
                    }
                    Common.FolderDelete(ComposedFolder);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. In compose mode each frame in the range is rendered by
        /// CurrentItem and saved under its own name in a new temporary folder, and its list entry
        /// is replaced. A cancel stops the loop, leaving later entries as the original paths.
        /// </summary>
        private void CreateFrameFileList()
        {
            if (ComposeMode)
            {
                // 変換前に合成したフレーム画像を作成する
                ComposedFolder = Common.MakeTemporaryFilename("cf{0}");
                if (!Directory.Exists(ComposedFolder))
                {
                    Directory.CreateDirectory(ComposedFolder);
                }

                var list = new List<string>();
                list.AddRange(CurrentItem.MovieFiles);

                if (mFrameEndIndex != 0)
                {
                    // The range is inclusive, so start 1 and end 3 take three frames.
                    list = list.GetRange(mFrameStartIndex, (mFrameEndIndex - mFrameStartIndex + 1));
                }

                for (int i = 0; i < list.Count; i++ )
                {
                    if (workerProcess.CancellationPending)
                    {
                        break;
                    }

                    string file = list[i];
                    using (Image image = CurrentItem.CreateComposedFrame(file,
                        CaptureItem.GetTimeFromFrameFile(file)))
                    {
                        string path = Path.Combine(ComposedFolder, Path.GetFileName(file));
                        image.Save(path);
                        list[i] = path;

                        // One progress step per composed frame, posted to the UI thread.
                        Invoke(new Common.Action(() => progressBar1.Increment(1)));
                    }
                }

                if (list.Count > 0)
                {
                    // 先頭ファイルを 00000000.pngにする
                    string firstFile = Path.Combine(ComposedFolder, "00000000.png");
                    // The first frame is copied to 00000000.png and inserted at the front, unless
                    // it already has that name.
                    if (list[0] != firstFile)
                    {
                        File.Copy(list[0], firstFile, true);
                        list.Insert(0, firstFile);
                    }
                }
                mFrameFileList = list.ToArray();
            }

            // Writes one path per line in the system's default ANSI encoding. Without compose mode
            // this is the full original list.
            File.WriteAllLines(mTempFile, mFrameFileList, Encoding.Default);
        }


        
        #endregion

        /// <summary>
        /// Runs on the UI thread. On an error the panel is re-enabled and the dialog stays open so
        /// the user can try again.
        /// </summary>
        private void workerProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // エンコードできなかったら（エンコーダが無い、フレームが読めないなど）閉じない
            if (e.Error != null)
            {
                MessageBox.Show(this, string.Format("エンコードに失敗しました{0}{0}{1}", Environment.NewLine, e.Error.Message), ProductName);
                panel1.Enabled = true;
                return;
            }
            if (e.Cancelled == false)
            {
                if (SaveToFile)
                {
                    string sourceFile = Path.ChangeExtension(CurrentItem.EncodedFilename, "." + EncodedFileExt);
                    if (File.Exists(sourceFile))
                    {
                        // If the encoded file is missing, no copy is tried and the flow goes on to
                        // OnEncoded.
                        bool saved = false;
                        // saved becomes true only after the copy succeeds. The loop ends on
                        // success, or when the user chooses Cancel in the message box.
                        while (!saved)
                        {
                            try
                            {
                                File.Copy(sourceFile, saveFileDialogForMovie.FileName, true);
                                saved = true;
                                // After a successful copy, the folder that holds the saved file is
                                // opened.
                                Process.Start(Path.GetDirectoryName(saveFileDialogForMovie.FileName));
                            }
                            catch (Exception ex)
                            {
                                var body = string.Format("ファイル保存に失敗しました{0}{0}{1}", Environment.NewLine, ex.Message);
                                if (DialogResult.Retry != MessageBox.Show(this, body, ProductName, MessageBoxButtons.RetryCancel))
                                {
                                    // Choosing Cancel in the retry box closes the dialog with
                                    // Cancel and skips OnEncoded.
                                    DialogResult = DialogResult.Cancel;
                                    return;
                                }
                            }
                        }
                    }
                }

                // 派生ダイアログ（YouTube、Dropbox）はエンコードした動画をここで送る。失敗したら閉じない
                if (!OnEncoded(Path.ChangeExtension(CurrentItem.EncodedFilename, "." + EncodedFileExt)))
                {
                    panel1.Enabled = true;
                    return;
                }
                
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(this, "中止しました", ProductName);
                DialogResult = DialogResult.Cancel;
            }
            panel1.Enabled = true;
        }

        /// <summary>
        /// Called when an encode finishes without being cancelled, with the encoded file. Returning
        /// false keeps the dialog open.
        /// </summary>
        protected virtual bool OnEncoded(string inEncodedFile)
        {
            return true;
        }

        /// <summary>
        /// When saving to a file, the save dialog gets the selected format's filter, and an already
        /// chosen name gets that format's extension. Cancelling the dialog leaves without encoding.
        /// </summary>
        private void btnEncode_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(Common.ScreenName.画像エンコード, Common.FunctionName.エンコード, Common.UIName.技メモ動画エンコードダイアログ_エンコードボタン);

            if (SaveToFile)
            {
                saveFileDialogForMovie.Filter = EncodedFileFilter;
                saveFileDialogForMovie.DefaultExt = EncodedFileExt;
                if (!string.IsNullOrEmpty(saveFileDialogForMovie.FileName))
                {
                    saveFileDialogForMovie.FileName = Path.ChangeExtension(saveFileDialogForMovie.FileName, saveFileDialogForMovie.DefaultExt);
                }
                if (saveFileDialogForMovie.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            PrepareEncoding();

            workerProcess.RunWorkerAsync();
            // The panel stays disabled until the completion handler enables it again.
            panel1.Enabled = false; // 終了までは押させない
        }

        /// <summary>
        /// Refreshes only when the format warning can appear, that is, when not saving to a file
        /// and the OS major version is below 6.
        /// </summary>
        private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!SaveToFile && Environment.OSVersion.Version.Major < 6 )
            {
                UpdateControls();
            }
        }
        #endregion
    }
}
