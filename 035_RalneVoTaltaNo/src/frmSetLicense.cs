/*
 * Shows a modal password dialog whose checks depend on PasswordActive, which the caller sets
 * before showing it because both Load and the Ok handler branch on it. Mode 1 verifies a code,
 * writes a value built from shared settings under the machine-wide registry and reads it back to
 * confirm the write. Mode 2 verifies a password and raises a shared flag. Any other mode needs
 * both a password and a key, and the key is graded as high or low level. Only a full success sets
 * IsLicense and returns OK.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

#region

using RalneVo.CadModel.v2;
using RalneVo.CadGeos.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadLibrary.v2;
using Microsoft.Win32;

#endregion

namespace RalneVo.TaltaNo
{
  public partial class frmSetLicense : Form
  {
    #region Variabili a livello Modulo/Classe

    /// <summary>
    /// Values 1 and 2 select the two single-password modes; any other value, including the default
    /// 0, selects the password-plus-key mode.
    /// </summary>
    private short mPasswordActive;
    private bool mHightLevel;
    private bool mIsLicense;

    #endregion

    #region Proprietà

    public short PasswordActive
    {
      set => mPasswordActive = value;
      get => mPasswordActive;
    }
    internal bool HightLevel
    {
      get => mHightLevel;
      private set => mHightLevel = value;
    }
    internal bool IsLicense
    {
      get => mIsLicense;
      private set => mIsLicense = value;
    }

    #endregion


    #region Costruttori

    public frmSetLicense()
    {
      RightToLeft = CommonSet.mRightToLeft;
      RightToLeftLayout = CommonSet.mRightToLeftLayout;

      InitializeComponent();

      Load += frmSetLicense_Load;
      cmdOk.Click += cmdOk_Click;
      cmdCancel.Click += cmdCancel_Click;

      // With Cancel as the default, every Close path except the success at the end of cmdOk_Click
      // reports Cancel to the caller.
      DialogResult = DialogResult.Cancel;
    }

    private void frmSetLicense_Load(object sender, EventArgs e)
    {
      //Cultura
      //Applica i testi per la lingua impostata al form
      CommonSet.ApplyMessagesToForm(this, true, false);

      // In modes 1 and 2 only the password row is used, so the key row is hidden; for mode 1 the
      // label's Tag holds its message number.
      if (mPasswordActive == 1)
      {
        Text = CommonSet.LeggiMessaggio(265, true);
        lblKey.Visible = false;
        txtKey.Visible = false;
        lblPsw.Text = CommonSet.LeggiMessaggio(CadType.CastStFromObj(lblPsw.Tag), true);
      }
      else if (mPasswordActive == 2)
      {
        Text = CommonSet.LeggiMessaggio(259, true);
        lblKey.Visible = false;
        txtKey.Visible = false;
        lblPsw.Text = CommonSet.LeggiMessaggio(263, true);
      }

      //Nasconde il segnale si error
      btnNok.Visible = false;
    }

    private void cmdOk_Click(object sender, EventArgs e)
    {
      // Both flags are reset first, so a failed attempt never leaves an earlier success visible.
      IsLicense = false;
      HightLevel = false;

      var sKey = txtPsw.Text;
      var sPsw = "";
      if (mPasswordActive == 1)
      {
        if (string.IsNullOrEmpty(sKey) ||
            CadDBModel.FileVerifyCode(CommonSet.ModelLicenseKey, sKey, CommonSet.mWorksCode) == false)
        {
          //Errore
          btnNok.Visible = true;
          return;
        }

        // From here on sKey holds a value built from shared settings, not the typed text, and this
        // value is what gets stored.
        sKey = CadTitkositott.TitkoW(CommonSet.mWorksCode, CommonSet.PieceLicenseKey, 0);

        var mResult = true;
        var mRegPath = CommonSet.RegistroSign;

        RegistryKey wrapper = null;
        try
        {
          // A failure here, such as missing rights to the machine-wide registry, is swallowed; the
          // read-back below detects it.
          wrapper = Registry.LocalMachine.CreateSubKey(mRegPath);
          if (wrapper != null)
          {
            wrapper.SetValue(CommonSet.mWorksLogin, sKey, RegistryValueKind.String);
          }
        }
        catch
        {
          wrapper = null;
        }
        finally
        {
          if (wrapper != null)
          {
            wrapper.Close();
          }
          // The read-back sits in finally so it runs even when the write threw; an empty or
          // differing value means the write did not persist.
          try
          {
            wrapper = Registry.LocalMachine.OpenSubKey(mRegPath);
            sPsw = wrapper != null ? (string) wrapper.GetValue(CommonSet.mWorksLogin, "") : "";
          }
          catch
          {
            sPsw = "";
          }

          if (string.IsNullOrEmpty(sPsw) || string.Compare(sKey, sPsw, false) != 0)
          {
            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(275, false) + Environment.NewLine + CommonSet.LeggiMessaggio(99, false),
              CommonSet.LeggiMessaggio(262), MessageBoxButtons.OK, MessageBoxIcon.Stop, false);
            mResult = false;
          }
        }

        // After the error message the dialog closes with the default Cancel result instead of
        // staying open.
        if (mResult == false)
        {
          //Errore
          Close();
          return;
        }
      }
      else if (mPasswordActive == 2)
      {
        if (string.IsNullOrEmpty(sKey) ||
            CadDBModel.FileVerifyPass(CommonSet.ModelLicenseKey, sKey, CommonSet.mWorksPsw) == false)
        {
          //Errore
          btnNok.Visible = true;
          return;
        }

        CommonSet.mMemoPassword = true;
      }
      else
      {
        // In this mode no error icon is shown; on any failure the dialog just stays open for
        // another try.
        if (string.IsNullOrEmpty(txtPsw.Text) || string.IsNullOrEmpty(txtKey.Text))
        {
          //Esce senza chiudere
          return;
        }
        //Verifica password
        if (CadTitkositott.PLYYY(sKey) == false)
        {
          //Esce senza chiudere
          return;
        }
        // The password check above used the password text; sKey now holds the key, which is tested
        // for high level first and then for low level.
        sKey = txtKey.Text;
        //Verifica se alto livello
        if (CadTitkositott.HLYYY(sKey))
        {
          HightLevel = true;
        }
        //Verifica se basso livello
        else if (CadTitkositott.LLYYY(sKey))
        {
          HightLevel = false;
        }
        else
        {
          //Esce senza chiudere
          return;
        }
      }

      IsLicense = true;

      DialogResult = DialogResult.OK;
      Close();
    }
    private void cmdCancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    #endregion
  }
}
