/*
 * Loads the options dialog's controls from two settings stores, keeps dependent controls in step
 * while it is open, and writes the values back when it closes. dlgOption_Load copies values from
 * Properties.Settings.Default and Properties.Product.Default into the controls, and
 * dlgOption_FormClosing writes them back only when the result is OK. The Evernote notebook choice
 * passes through mEvernoteBooks, a GUID-to-name dictionary fetched on demand, and
 * mEvernoteBookGuid, the GUID the combo box should show; combo indexes are mapped to dictionary
 * order. The Google service key buttons and YouTube authorization save to settings at once,
 * whatever button later closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using SatsuMemoLib;
using System.Xml;
using Google.Apis.Auth;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Util.Store;
using Google.Apis.YouTube.v3;

namespace SatsuMemo
{
    internal partial class dlgOption : frmBase
    {
        internal dlgOption()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs for every close; only an OK result writes anything back, so Cancel leaves both
        /// stores as they were.
        /// </summary>
        private void dlgOption_FormClosing(object sender, FormClosingEventArgs e)
        {
            Common.GADialogClose(this, Common.ScreenName.SCR_OPTION);
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Tracks whether any Properties.Settings value differs, so that store is saved
                // only when something changed.
                bool settingChanged = false;
                // Nothing here sets e.Cancel; it is true only if the close was already cancelled
                // elsewhere, and then no value is written.
                if (e.Cancel == false)
                {
                    // An empty GUID means the default notebook, the same convention dlgOption_Load
                    // reads back with IsEmptyString.
                    if (Properties.Settings.Default.EvernoteNotebook != GetCurrentEvernoteBookGuid())
                    {
                        Properties.Settings.Default.EvernoteNotebook = GetCurrentEvernoteBookGuid();
                        settingChanged = true;
                    }

                    if (Properties.Settings.Default.SMAComURL != txtSMAComURL.Text)
                    {
                        Properties.Settings.Default.SMAComURL = txtSMAComURL.Text;
                        settingChanged = true;
                    }

                    if (Properties.Settings.Default.SMAComPassword != txtSMAComPW.Text)
                    {
                        Properties.Settings.Default.SMAComPassword = txtSMAComPW.Text;
                        settingChanged = true;
                    }

                    if (Properties.Settings.Default.SMAComAutoResize != chkSMAComAutoResize.Checked)
                    {
                        Properties.Settings.Default.SMAComAutoResize = chkSMAComAutoResize.Checked;
                        settingChanged = true;
                    }
                }

                // Unlike Settings, the Product values are assigned and saved on every OK close,
                // changed or not.
                if (e.Cancel == false)
                {
                    // Settingsではない、Product直下のデフォルト設定参照
                    Properties.Product.Default.GAEnabled = this.rbEnableGA.Checked;

                    Properties.Product.Default.AutoDelete = this.chkAutoDelete.Checked;
                    Properties.Product.Default.ConfirmAutoDelete = this.chkConfirm.Checked;
                    // The NumericUpDown values are decimals limited by the designer to 10–1000
                    // (pictures) and 10–10000 (movies), so the casts to long cannot overflow; the
                    // labels show them as MB.
                    Properties.Product.Default.TotalSizeLimit = (long)this.nudLimitPicture.Value;
                    Properties.Product.Default.TotalSizeLimitMovie = (long)this.nudLimitMovie.Value;
                    Properties.Product.Default.Save();
                }

                if (e.Cancel == false)
                {
                    if (settingChanged)
                    {
                        Properties.Settings.Default.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Null until UpdateEvernoteBooks gets a list; once it holds a dictionary it is never
        /// replaced, so later list refreshes reuse it.
        /// </summary>
        Dictionary<string, string> mEvernoteBooks = null;
        /// <summary>
        /// GUID the combo should select: seeded from the stored setting, or from GetNoteList's out
        /// value when empty, and refreshed from the combo when the default radio is chosen.
        /// </summary>
        private string mEvernoteBookGuid;

        /// <summary>
        /// The default radio yields an empty string, which FormClosing stores as "use the default
        /// notebook".
        /// </summary>
        private string GetCurrentEvernoteBookGuid()
        {
            if (this.rbEvernoteDefault.Checked)
            {
                return string.Empty;
            }

            return GetComboBoxToGuid();
        }

        //---------------------------------------------------------------------------
        private bool LoginEvernote(out string reason)
        {
            // The result turns true as soon as AuthToEvernote succeeds, even if the later check
            // shows the access-denied message. On an exception the result is false and reason
            // holds its message; if authorization simply returns false, reason stays empty.
            bool loginResult = false;
            reason = string.Empty;
            try
            {
                if (AppUtils.AuthToEvernote(this) == false)
                {
                    return loginResult;
                }
                loginResult = true;

                UpdateEvernoteAuthInfo();
                UpdateNotebookList();

                // After authorization, an empty EvernoteTokenMovie setting is treated as access
                // refused; the user is told, but the method still returns true.
                if (string.IsNullOrEmpty(Properties.Settings.Default.EvernoteTokenMovie))
                {
                    MessageBox.Show(this, "Evernoteへのアクセスが拒否されました", ProductName);
                }

                return loginResult;
            }
            catch (Exception ex)
            {
                reason = ex.Message;
                return loginResult;
            }
        }

        private void dlgOption_Load(object sender, EventArgs e)
        {
            Common.GAScreen(this, Common.ScreenName.SCR_OPTION);
            Common.IgnoreError(delegate()
            {
                UpdateYouTubeAuthInfo();
                UpdateEvernoteAuthInfo();

                mEvernoteBookGuid = Properties.Settings.Default.EvernoteNotebook;
                // Setting rbEvernoteDefault when it is already checked (its designer default)
                // raises no event, so the combo is disabled explicitly.
                if (Common.IsEmptyString(mEvernoteBookGuid))
                {
                    this.rbEvernoteDefault.Checked = true;
                    this.cmbNoteBook.Enabled = false;
                }
                else
                {
                    // Checking this radio raises rbEvernoteOtherNotebook_CheckedChanged, which
                    // fills and enables the combo; the next call refills it from the cached
                    // dictionary.
                    this.rbEvernoteOtherNotebook.Checked = true;
                    UpdateNotebookList();
                }

                txtSMAComURL.Text = Properties.Settings.Default.SMAComURL;
                txtSMAComPW.Text = Properties.Settings.Default.SMAComPassword;
                chkSMAComAutoResize.Checked = Properties.Settings.Default.SMAComAutoResize;
                // The button that fills the popup is enabled only when at least one connection
                // node exists.
                btnSmacomRefer.Enabled = SMAComUtils.GetConnectionNodes().Count > 0;

                // Both radios are assigned because the designer leaves both unchecked; this
                // ensures exactly one is checked.
                this.rbEnableGA.Checked = Properties.Product.Default.GAEnabled;
                this.rbDisableGA.Checked = !Properties.Product.Default.GAEnabled;
                this.chkAutoDelete.Checked = Properties.Product.Default.AutoDelete;
                this.chkConfirm.Checked = Properties.Product.Default.ConfirmAutoDelete;
                // NumericUpDown.Value throws if the stored value is outside its Minimum/Maximum.
                // Each assignment also raises ValueChanged and refreshes the guidance.
                this.nudLimitPicture.Value = Properties.Product.Default.TotalSizeLimit;
                this.nudLimitMovie.Value = Properties.Product.Default.TotalSizeLimitMovie;

                this.txtServiceAccount.Text = Properties.Settings.Default.GoogleServiceKey;
                // An empty key shows the placeholder "未登録". FormClosing never reads this box, so
                // the placeholder is never saved.
                if (this.txtServiceAccount.Text.Length == 0)
                {
                    this.txtServiceAccount.Text = "未登録";
                }

                // Called explicitly because CheckStateChanged fires only when a load actually
                // changes a checkbox.
                UpdateAutoDeleteControls();
            });
        }

        //---------------------------------------------------------------------------
        private void UpdateAutoDeleteControls()
        {
            // When auto delete is off, the confirmation and limit controls are disabled but keep
            // their values, and FormClosing still saves those values.
            UpdateAutoDeleteGuidance();
            bool autoDeleteEnabled = this.chkAutoDelete.Checked;
            this.chkConfirm.Enabled = autoDeleteEnabled;
            this.nudLimitPicture.Enabled = autoDeleteEnabled;
            this.nudLimitMovie.Enabled = autoDeleteEnabled;
        }

        //---------------------------------------------------------------------------
        private void UpdateAutoDeleteGuidance()
        {
            string guide;
            if (this.chkAutoDelete.Checked == false)
            {
                guide = "保存キャプチャの容量チェックは行いません";
            }
            else
            {
                // The picture limit and then the movie limit are format arguments 0 and 1; with
                // both at 100, each placeholder becomes 100.
                guide = string.Format(Properties.Resources.msgAutoDeleteGuide,
                    this.nudLimitPicture.Value, this.nudLimitMovie.Value);
                // The appended sentence depends on chkConfirm: one for confirming before deletion,
                // another for deleting right away.
                if (this.chkConfirm.Checked)
                {
                    guide += Properties.Resources.msgAutoDeleteAfterConfirm;
                }
                else
                {
                    guide += Properties.Resources.msgAutoDeleteSoon;
                }
            }
            this.labelGuide.Text = guide;
        }

        /// <summary>
        /// Acts only when this radio becomes checked; both radios sit in groupBox1, so the other
        /// radio's handler covers the switch back.
        /// </summary>
        private void rbEvernoteOtherNotebook_CheckedChanged(object sender, EventArgs e)
        {
            if (rbEvernoteOtherNotebook.Checked)
            {
                UpdateNotebookList();
                this.cmbNoteBook.Enabled = true;
            }
        }

        /// <summary>
        /// The labels show the user's ID and name only when the API is usable and GetUserInfo
        /// returns a user; otherwise both show "not authenticated" and the button reads "認証...".
        /// </summary>
        private void UpdateEvernoteAuthInfo()
        {
            bool userAuthed = false;
            ENLib.ENConnect enconnect = AppUtils.StandardENConnect();
            if (enconnect.CanUseAPI())
            {
                var user = enconnect.GetUserInfo();
                if (user != null)
                {
                    this.lblEvernoteID.Text = user.Username;
                    this.lblEvernoteUser.Text = user.Name;
                    this.btnAuthEvernote.Text = "再認証...";
                    userAuthed = true;
                }
            }
            if (userAuthed == false)
            {
                this.lblEvernoteID.Text = "認証されていません";
                this.lblEvernoteUser.Text = "認証されていません";
                this.btnAuthEvernote.Text = "認証...";
            }
        }

        private void UpdateYouTubeAuthInfo()
        {
            // A null account means no authorized YouTube user, so the button text changes to
            // first-time authorization.
            string account = AppUtils.GetAuthedYouTubeAccount();
            if (account != null)
            {
                this.lblYouTubeName.Text = account;
                this.btnAuthYouTube.Text = "再認証...";
            }
            else
            {
                this.lblYouTubeName.Text = "認証されていません";
                this.btnAuthYouTube.Text = "認証...";
            }
        }

        private void UpdateNotebookList()
        {
            // Cleared first so repeated calls do not append duplicate notebooks.
            cmbNoteBook.Items.Clear();
            UpdateEvernoteBooks();
            if (mEvernoteBooks != null)
            {                

                // A Dictionary enumerates Keys and Values in the same order, so combo index i
                // matches key i. GetComboBoxToGuid relies on this. The same array is reused for
                // the keys below.
                string[] noteBookList = new string[mEvernoteBooks.Count];
                mEvernoteBooks.Values.CopyTo(noteBookList, 0);
                cmbNoteBook.Items.AddRange(noteBookList);

                if (!Common.IsEmptyString(mEvernoteBookGuid))
                {
                    mEvernoteBooks.Keys.CopyTo(noteBookList, 0);
                    // IndexOf returns -1 when the GUID is not in the list, and that index leaves
                    // the combo with no selection.
                    int index = Array.IndexOf(noteBookList, mEvernoteBookGuid);
                    cmbNoteBook.SelectedIndex = index;
                }
            }
        }

        private void UpdateEvernoteBooks()
        {
            // The list is fetched only while the dictionary is null. A failed VerifyUser returns
            // early and leaves it null, so a later call tries again.
            if (mEvernoteBooks == null)
            {
                ENLib.ENConnect enconnect = AppUtils.StandardENConnect();
                if (enconnect.CanUseAPI())
                {
                    if (enconnect.VerifyUser() == false)
                    {
                        return;
                    }
                    string noteGuid;
                    mEvernoteBooks = enconnect.GetNoteList(out noteGuid);
                    // The GUID returned by GetNoteList is adopted only when no notebook has been
                    // chosen, so the combo then preselects that notebook.
                    if (Common.IsEmptyString(mEvernoteBookGuid))
                    {
                        mEvernoteBookGuid = noteGuid;
                    }
                }
            }
        }

        private void CopyEvernoteGuidToTemporary()
        {
            // Keeps the combo choice in mEvernoteBookGuid, so switching back to the other radio
            // reselects it through UpdateNotebookList.
            if (this.cmbNoteBook.SelectedIndex != -1)
            {
                this.mEvernoteBookGuid = GetComboBoxToGuid();
            }
        }

        private string GetComboBoxToGuid()
        {
            // Maps the index to the key at the same position; for example, keys {g1, g2} with
            // SelectedIndex 1 give g2. With no selection the result is empty, which FormClosing
            // stores as the default notebook.
            if (cmbNoteBook.SelectedIndex != -1)
            {
                string[] noteBookGuidList = new string[mEvernoteBooks.Count];
                mEvernoteBooks.Keys.CopyTo(noteBookGuidList, 0);
                return noteBookGuidList[this.cmbNoteBook.SelectedIndex];
            }
            return string.Empty;
        }

        private void rbEvernoteDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (rbEvernoteDefault.Checked)
            {
                CopyEvernoteGuidToTemporary();
                this.cmbNoteBook.Enabled = false;
            }
        }

        internal void OpenEvernoteTab()
        {
            this.tabControl1.SelectedTab = this.pageEvernote;
        }

        private void linkEvernote_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Common.GAUserAction(Common.ScreenName.SCR_OPTION, Common.FunctionName.FUNC_EvernoteReference, Common.UIName.UI_LINK_ITEM);
            Process.Start(AppUtils.GetEvernotePageURL());
        }

        private void chkAutoDelete_CheckStateChanged(object sender, EventArgs e)
        {
            UpdateAutoDeleteControls();
        }

        private void chkConfirm_CheckStateChanged(object sender, EventArgs e)
        {
            UpdateAutoDeleteControls();
        }

        private void nudLimit_ValueChanged(object sender, EventArgs e)
        {
            UpdateAutoDeleteControls();
        }

        private void linkYouTube_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Common.GAUserAction(Common.ScreenName.SCR_OPTION, Common.FunctionName.FUNC_YoutubeReference, Common.UIName.UI_LINK_ITEM);
            Process.Start("http://www.youtube.com");
        }

        internal void OpenSMAComTab()
        {
            this.tabControl1.SelectedTab = this.pageSMACom;
        }

        internal void OpenYouTubeTab()
        {
            this.tabControl1.SelectedTab = this.pageYouTube;
        }

        private void btnAuthEvernote_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(Common.ScreenName.SCR_OPTION, Common.FunctionName.FUNC_AuthEvernote, Common.UIName.UI_LINK_ITEM);
            string reason;
            // A message appears only when there is a reason; a plain authorization refusal returns
            // false with an empty reason and shows nothing.
            if (!LoginEvernote(out reason) && reason.Length > 0)
            {
                MessageBox.Show(this, reason, ProductName);
            }
        }

        private void btnSmacomRefer_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(Common.ScreenName.SCR_OPTION, Common.FunctionName.FUNC_SmacomRefBtn, Common.UIName.UI_LINK_ITEM);

            // The popup is rebuilt on each click, one item per connection node, and each item's
            // Tag keeps its node for item_Click.
            XmlNodeList nodes = SMAComUtils.GetConnectionNodes();

            this.popupSmacomConfig.Items.Clear();
            foreach (XmlNode node in nodes)
            {
                string nodeName = GetXmlValueDef(node, "Name", "");
                ToolStripItem item = this.popupSmacomConfig.Items.Add(nodeName);
                item.Click += new EventHandler(item_Click);
                item.Tag = node;
            }

            // (0, Height) in button coordinates is its bottom-left corner, so the popup opens just
            // below the button.
            Point pos = this.btnSmacomRefer.PointToScreen(new Point(0, this.btnSmacomRefer.Height));
            this.popupSmacomConfig.Show(pos);
        }

        private void item_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(Common.ScreenName.SCR_OPTION, Common.FunctionName.FUNC_SS_ITEMS, Common.UIName.UI_TOOLSTRIP_ITEM);
            ToolStripItem item = sender as ToolStripItem;
            XmlNode node = item.Tag as XmlNode;

            // Only fills the text boxes; the values reach settings when the dialog closes with OK.
            this.txtSMAComURL.Text = GetXmlValueDef(node, "Url", "");
            this.txtSMAComPW.Text = GetXmlValueDef(node, "Password", "");
        }

        private static string GetXmlValueDef(XmlNode node, string name, string defValue)
        {
            string resultText = defValue;
            // name is used as a relative XPath, so it selects the first child element with that
            // name. If there is none, defValue is returned; for example, a node without Password
            // gives "".
            XmlNode nameNode =node.SelectSingleNode(name);
            if (nameNode != null)
            {
                resultText = nameNode.InnerText;
            }
            return resultText;
        }

        private void linkSMACom_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Common.GAUserAction(Common.ScreenName.SCR_OPTION, Common.FunctionName.FUNC_SmacomReference, Common.UIName.UI_LINK_ITEM);
            Process.Start("http://www.vendor.example/satsumemo/smacom_wpt_link.html");
        }

        private void btnOpenGSA_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            string path = this.openFileDialog1.FileName;
            string json = System.IO.File.ReadAllText(path);
            bool valid = false;
            // valid becomes true only if FromJson returns without throwing, so unparsable
            // credentials never reach settings.
            Common.IgnoreError(delegate ()
            {
                GoogleCredential.FromJson(json);
                valid = true;
            });
            if (valid == false)
            {
                MessageBox.Show(this, "サービスアカウントjsonファイルの検証に失敗しました。\r\nファイル内容が正しいか確認してください", this.ProductName);
                return;
            }
            this.txtServiceAccount.Text = json;
            // Saved at once, not at OK, so Cancel does not undo a registered key.
            Properties.Settings.Default.GoogleServiceKey = json;
            Properties.Settings.Default.Save();
            Common.GAUserAction(sender, Common.ScreenName.SCR_OPTION, Common.FunctionName.FUNC_AVOL);
        }

        private void btnClearGSA_Click(object sender, EventArgs e)
        {
            Common.GAUserAction(sender, Common.ScreenName.SCR_OPTION, Common.FunctionName.FUNC_JVAT);
            // Clears the stored key and saves at once; the box shows the same placeholder as
            // dlgOption_Load.
            this.txtServiceAccount.Text = "未登録";
            Properties.Settings.Default.GoogleServiceKey = "";
            Properties.Settings.Default.Save();
        }

        internal void OpenGoogleServiceTab()
        {
            // The service key page is nested in tabCustom, so the outer tab must be selected as
            // well.
            this.tabControl1.SelectedTab = this.pageCustom;
            this.tabCustom.SelectedTab = this.pageGoogleServiceKey;
        }

        private async void btnAuthYouTube_ClickAsync(object sender, EventArgs e)
        {
            string[] scopes = {YouTubeService.Scope.YoutubeUpload,
                        YouTubeService.Scope.YoutubeReadonly,
                        "https://www.googleapis.com/auth/userinfo.profile"};
            // Checked before authorizing so that a token already valid before the click forces
            // reauthorization; this makes the "再認証..." button actually prompt again.
            bool hadValidToken = AppUtils.HasValidYouTubeToken();
            try
            {
                // The "user" key identifies the stored credential, so AuthorizeAsync can return a
                // saved token without prompting.
                UserCredential credential = await GoogleWebAuthorizationBroker.AuthorizeAsync(
                    AppUtils.GetYouTubeClientSecret().Secrets,
                    scopes,
                    "user",
                    System.Threading.CancellationToken.None
                    );

                // Reauthorizes when a valid token existed before the click or the returned token
                // fails validation; only a new valid first-time token skips this.
                if (hadValidToken || AppUtils.HasValidYouTubeToken(credential.Token.AccessToken) == false)
                {
                    await GoogleWebAuthorizationBroker.ReauthorizeAsync(credential, System.Threading.CancellationToken.None);
                }

                // The access token is saved immediately, independent of the dialog's OK or Cancel.
                Properties.Settings.Default.YoutubeAccessToken = credential.Token.AccessToken;
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, ProductName);
            }

            // Runs after both success and failure, so the labels always reflect the current stored
            // account.
            UpdateYouTubeAuthInfo();
        }

    }
}
