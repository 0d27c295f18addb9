/*
 * Shows a dialog that pages through notices, one page for each problem or licence condition found
 * in CommonSet when the form is built. The constructor tests the conditions in a fixed order and
 * gives each one that holds the next page index, counting pages in numTab; pages that do not apply
 * keep -1. The first time, while CommonSet.mMaskAssistance is negative, it also stores one bit per
 * page found. On load, the language column is hidden unless the language page exists, and
 * CompilaError draws page actTab in language actLng. The up/down buttons change actTab, the
 * language radio buttons change actLng, and each change redraws the page.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RalneVo.TaltaNo {
  public partial class frmAssistent: Form {
    #region "Variabili locali"
    //...........................
    //
    internal int numTab;
    /// <summary>
    /// Set only in the constructor, and only while it fills in the mask and finds at least one
    /// problem page.
    /// </summary>
    internal bool bWarning;
    //
    int tabNokKey = -1,
        tabNokDemo = -1,
        tabNokOffLine = -1,
        tabNokLevel = -1,
        tabNokLang = -1,
        tabNokSign = -1,
        tabNokBak = -1,
        tabLicenze = -1;
    //
    int actTab;
    /// <summary>
    /// actTab is the page shown, from 0 to numTab-1. actLng picks the text: 0 (ITA button) uses
    /// CommonSet messages, and 1 to 4 (ENG, FRA, DEU, ESP buttons) use the fixed strings in
    /// CompilaError.
    /// </summary>
    int actLng;
    //
    #endregion // !Variabili locali ______________________________________________
    #region "Costruttori"
    //
    public frmAssistent() {
      // Must run first so the controls exist before the handlers below are attached to them.
      InitializeComponent();
      //
      RightToLeft = CommonSet.mRightToLeft;
      RightToLeftLayout = CommonSet.mRightToLeftLayout;
      //
      Load += new EventHandler(frmAssistent_Load);
      btnDown.Click += new EventHandler(btnDown_Click);
      btnUp.Click += new EventHandler(btnUp_Click);
      cntModeITA.CheckedChanged += new EventHandler(cntModeITA_CheckedChanged);
      cntModeENG.CheckedChanged += new EventHandler(cntModeENG_CheckedChanged);
      cntModeFRA.CheckedChanged += new EventHandler(cntModeFRA_CheckedChanged);
      cntModeDEU.CheckedChanged += new EventHandler(cntModeDEU_CheckedChanged);
      cntModeESP.CheckedChanged += new EventHandler(cntModeESP_CheckedChanged);
      //
      this.DialogResult = DialogResult.Cancel;
      //
      numTab = 0;
      //
      if (CommonSet.mCadKey == null) {
        // Each condition that holds takes the next index, so pages appear in the order of these
        // checks: key, demo, offline, level, language, sign, backup, licence. Example: with no key
        // and no language set, tabNokKey is 0, tabNokLang is 1 and numTab ends at 2.
        tabNokKey = numTab++;
      }
      //
      if (CommonSet.mDemoTest) {
        tabNokDemo = numTab++;
      }
      //
      if (CommonSet.mEnOFFLine) {
        tabNokOffLine = numTab++;
      }
      //
      if (CommonSet.mCadPass == null) {
        tabNokLevel = numTab++;
      }
      //
      if (CommonSet.nIdMessApp <= 0) {
        tabNokLang = numTab++;
      }
      //
      if (CommonSet.mWorksMatch && !CommonSet.mActivatedCode && !CommonSet.mRequiredCode) {
        tabNokSign = numTab++;
      }
      //
      if (File.Exists(CommonSet.sz_LanleRioTbk) ||
        (CommonSet.mMaskAssistance > 0 && (CommonSet.mMaskAssistance & 64) != 0)) {
        // The second test applies only to a mask already filled in (positive) with bit 64 set. A
        // negative mask that is not yet filled in never adds the backup page this way, only
        // through the file check.
        tabNokBak = numTab++;
      }
      //
      if (!CommonSet.mDemoTest) {
        // The licence page is never built in demo mode. It needs any of the low seven bits of
        // mKeyHight2, or a positive mKeyHight3. Example: mKeyHight2 = 128 with mKeyHight3 = 0
        // gives no licence page.
        if ((CommonSet.mKeyHight2 & 1) != 0 ||
          (CommonSet.mKeyHight2 & 2) != 0 ||
          (CommonSet.mKeyHight2 & 4) != 0 ||
          (CommonSet.mKeyHight2 & 8) != 0 ||
          (CommonSet.mKeyHight2 & 16) != 0 ||
          (CommonSet.mKeyHight2 & 32) != 0 ||
          (CommonSet.mKeyHight2 & 64) != 0 ||
          (CommonSet.mKeyHight3 > 0)) {
          tabLicenze = numTab++;
        }
      }
      //
      if (CommonSet.mMaskAssistance < 0) {
        // A negative mask means it is not yet filled in. It is built once from the pages just
        // found: 1 key, 2 demo, 4 offline, 8 level, 16 language, 32 sign, 64 backup, 128 licence.
        // Later constructions leave the stored value as it is. Example: key and language pages
        // give 1 + 16 = 17.
        CommonSet.mMaskAssistance = 0;
        if (tabNokKey >= 0) {
          CommonSet.mMaskAssistance += 1;
        }
        if (tabNokDemo >= 0) {
          CommonSet.mMaskAssistance += 2;
        }
        if (tabNokOffLine >= 0) {
          CommonSet.mMaskAssistance += 4;
        }
        if (tabNokLevel >= 0) {
          CommonSet.mMaskAssistance += 8;
        }
        if (tabNokLang >= 0) {
          CommonSet.mMaskAssistance += 16;
        }
        if (tabNokSign >= 0) {
          CommonSet.mMaskAssistance += 32;
        }
        if (tabNokBak >= 0) {
          CommonSet.mMaskAssistance += 64;
        }
        if (CommonSet.mMaskAssistance > 0) {
          // Tested before 128 is added, so a licence page on its own (mask 128) leaves bWarning
          // false.
          bWarning = true;
        }
        if (tabLicenze >= 0) {
          CommonSet.mMaskAssistance += 128;
        }
      }
    }
    //
    #endregion //!Costruttori ______________________________________________
    #region "Funzioni di gestione message box"
    //
    void frmAssistent_Load(object sender, EventArgs e) {
      CommonSet.ApplyMessagesToForm(this, true, false);
      //
      cntModeITA.Tag = string.Empty;
      cntModeENG.Tag = string.Empty;
      cntModeFRA.Tag = string.Empty;
      cntModeDEU.Tag = string.Empty;
      cntModeESP.Tag = string.Empty;
      //
      if (numTab == 0) {
        // With no pages there is nothing to show, so the dialog closes; its DialogResult stays
        // Cancel as set in the constructor.
        this.Close();
      }
      //
      if (tabNokLang < 0) {
        // Without a language page the language buttons are hidden, so actLng stays 0 and every
        // page takes its text from CommonSet.
        splitLangs.Panel1Collapsed = true;
      }
      //
      actTab = 0;
      // Starts on the first page with actLng 0, which matches the ITA button that the designer
      // marks as checked.
      actLng = 0;
      //
      CompilaError();
    }
    //
    void CompilaError() {
      // The branch whose index equals actTab sets the icon and text. Indices of present pages are
      // distinct and absent ones hold -1, while actTab is never negative, so at most one branch
      // runs. CommonSet messages are used when there is no language page or actLng is 0; otherwise
      // the fixed string for actLng 1 to 4 is used.
      if (actTab == tabNokKey) {
        txtError.Image = imageList1.Images["key_icon.png"];
        if (tabNokLang < 0 || actLng == 0) {
          txtError.Text = CommonSet.LeggiMessaggio(891, false);
        } else if (actLng == 1) {
          txtError.Text = "ERROR\r\nThe program is locked.\r\nIt Normal working is required to purchase\r\naccess key or contact a reseller Melrefen.";
        } else if (actLng == 2) {
          txtError.Text = "ERROR\r\nLe programme est verrouillé.\r\nSon bon fonctionnement est nécessaire à l'achat\r\nclé d'accès ou contactez un revendeur Melrefen.";
        } else if (actLng == 3) {
          txtError.Text = "FEHLER\r\nDas Programm ist gesperrt.\r\nEs normale Funktion ist erforderlich zu kaufen\r\nZugriffsschlüssel und setzen Sie sich mit einem MelreFen Wiederverkäufer.";
        } else if (actLng == 4) {
          txtError.Text = "ERROR\r\nEl programa está cerrado.\r\nSu normal funcionamiento es necesario para adquirir\r\nla clave de acceso o póngase en contacto con un MelreFen distribuidores.";
        }
      } else if (actTab == tabNokDemo) {
        txtError.Image = imageList1.Images["demo_icon.png"];
        if (tabNokLang < 0 || actLng == 0) {
          txtError.Text = CommonSet.LeggiMessaggio(892, false);
        } else if (actLng == 1) {
          txtError.Text = "ATTENTION\r\nThe program is crippled - no saving";
        } else if (actLng == 2) {
          txtError.Text = "ATTENTION\r\nLe programme crippled - pas d'enregistrement";
        } else if (actLng == 3) {
          txtError.Text = "ACHTUNG\r\nDie Programm invalidiert - nicht rettend";
        } else if (actLng == 4) {
          txtError.Text = "ATENCIÓN\r\nEl programa invalidado - no salvar";
        }
      } else if (actTab == tabNokOffLine) {
        txtError.Image = imageList1.Images["offline_icon.png"];
        if (tabNokLang < 0 || actLng == 0) {
          txtError.Text = CommonSet.LeggiMessaggio(1769, false);
        } else if (actLng == 1) {
          txtError.Text = "ATTENTION\r\nThe base work is not accessible!\r\nThe investigation is working in demo mode.";
        } else if (actLng == 2) {
          txtError.Text = "ATTENTION\r\nLe travail de base ne peut pas être consulté!\r\nEn cours d'enquête le travail en mode démo.";
        } else if (actLng == 3) {
          txtError.Text = "ACHTUNG\r\nDie Basis Arbeit kann nicht aufgerufen werden!\r\nIn Untersuchung, die Arbeit im Demomodus.";
        } else if (actLng == 4) {
          txtError.Text = "ATENCIÓN\r\nEl trabajo no puede cargar la base!\r\nEn la investigación el trabajo en modo demo.";
        }
      } else if (actTab == tabNokLevel) {
        txtError.Image = imageList1.Images["level_icon.png"];
        if (tabNokLang < 0 || actLng == 0) {
          txtError.Text = CommonSet.LeggiMessaggio(893, false);
        } else if (actLng == 1) {
          txtError.Text = "ATTENTION\r\nWorking levels not shared with database.\r\nProtections have been removed and / or disabled";
        } else if (actLng == 2) {
          txtError.Text = "ATTENTION\r\nLes niveaux de travail ne sont pas partagés avec la base de données.\r\nLes protections ont été supprimées et / ou désactivée";
        } else if (actLng == 3) {
          txtError.Text = "ACHTUNG\r\nArbeit Ebenen nicht mit der Datenbank zu teilen.\r\nSchutz wurden entfernt und / oder gelöscht";
        } else if (actLng == 4) {
          txtError.Text = "ATENCIÓN\r\nNiveles de trabajo no se comparten con la base de datos.\r\nProtecciones se han eliminado y / o discapacitados";
        }
      } else if (actTab == tabNokLang) {
        txtError.Image = imageList1.Images["language.png"];
        // This page exists only when no language is set, so it never reads CommonSet messages;
        // actLng 0 falls through to the final else.
        if (actLng == 1) {
          txtError.Text = "ATTENTION\r\nNo language selected.\r\nSome messages may be incomplete.";
        } else if (actLng == 2) {
          txtError.Text = "ATTENTION\r\nP. ex. Aucun Langage.\r\nInformations complémentaires peuvent être incomplet.";
        } else if (actLng == 3) {
          txtError.Text = "ACHTUNG\r\nN. Satz Sprache ausgewählt.\r\nZusätzliche Informationen können unvollständig sein.";
        } else if (actLng == 4) {
          txtError.Text = "ATENCIÓN\r\nN. Frase idioma seleccionado.\r\nLa información adicional puede estar incompleto.";
        } else {
          txtError.Text = "ATTENZIONE\r\nNessun linguaggio selezionato.\r\nUlteriori informazioni potrebbero essere incompleto.";
        }
      } else if (actTab == tabNokSign) {
        txtError.Image = imageList1.Images["pencil_icon.png"];
        if (tabNokLang < 0 || actLng == 0) {
          txtError.Text = CommonSet.LeggiMessaggio(894, false);
        } else if (actLng == 1) {
          txtError.Text = "ATTENTION\r\nType of work is not supported / related key.";
        } else if (actLng == 2) {
          txtError.Text = "ATTENTION\r\nType de travail n'est pas pris en charge / clés associées.";
        } else if (actLng == 3) {
          txtError.Text = "ACHTUNG\r\nArt der Arbeit nicht unterstützt / verwandten Schlüssel.";
        } else if (actLng == 4) {
          txtError.Text = "ATENCIÓN\r\nTipo de trabajo no está soportado / clave relacionada.";
        }
      } else if (actTab == tabNokBak) {
        txtError.Image = imageList1.Images["backup_icon.png"];
        // The name shown is the backup path with its extension changed to "txa". For example,
        // "C:\data\LanleRio.tbk" becomes "C:\data\LanleRio.txa".
        string nomeT = Path.ChangeExtension(CommonSet.sz_LanleRioTbk, "txa");
        if (tabNokLang < 0 || actLng == 0) {
          txtError.Text = CommonSet.ReplaceMultMessaggio(1325, "\r\n\r\n'" + nomeT + "'\r\n\r\n", string.Empty);
        } else if (actLng == 1) {
          txtError.Text = "A backup of the database LanleRio.tbk is corrupt.\r\n\r\n'" + nomeT + "'\r\n\r\nCan not use the backup for alternative solution in case of problems with the databse.";
        } else if (actLng == 2) {
          txtError.Text = "Une sauvegarde de la base de données LanleRio.tbk est corrompu.\r\n\r\n'" + nomeT + "'\r\n\r\nNe peut pas utiliser la sauvegarde en cas de problèmes avec la base de données.";
        } else if (actLng == 3) {
          txtError.Text = "Eine Sicherung der Datenbank LanleRio.tbk ist beschädigt.\r\n\r\n'" + nomeT + "'\r\n\r\nKann nicht verwendet werden für alternative Problemlösung.";
        } else if (actLng == 4) {
          txtError.Text = "Una copia de la base de datos LanleRio.tbk dañado.\r\n\r\n'" + nomeT + "'\r\n\r\nNo puede utilizar una solución alternativa en caso de problemas.";
        }
      } else if (actTab == tabLicenze) {
        txtError.Image = imageList1.Images["chiave_oro.png"];
        // Unlike the other pages, this text uses bare line feeds and starts with two blank lines
        // before the heading.
        txtError.Text = ((char)(10)).ToString() + ((char)(10)).ToString();
        if (tabNokLang < 0 || actLng == 0) {
          txtError.Text += CommonSet.LeggiMessaggio(849, false);
        } else if (actLng == 1) {
          txtError.Text += "This product is under licence:";
        } else if (actLng == 2) {
          txtError.Text += "Ce produit appartient à:";
        } else if (actLng == 3) {
          txtError.Text += "Dieses Produkt befindet sich unter Lizenz:";
        } else if (actLng == 4) {
          txtError.Text += "Este producto está bajo licencia:";
        }
        txtError.Text += ((char)(10)).ToString();
        if ((CommonSet.mKeyHight2 & 4) != 0) {
          // Each module line depends only on tabNokLang, not actLng. Without a language page it
          // uses the CommonSet message followed by the module tag; with one it uses the fixed
          // English label whichever button is chosen. Lines follow the order of these checks, not
          // bit order.
          txtError.Text += ((char)(10)).ToString() + "    - " + (tabNokLang < 0 ? CommonSet.LeggiMessaggio(1615, false) + " (LanleRioView):" : "LanleRio Solution View (LanleRioView):") + ((char)(10)).ToString();
        }
        if ((CommonSet.mKeyHight2 & 8) != 0) {
          txtError.Text += ((char)(10)).ToString() + "    - " + (tabNokLang < 0 ? CommonSet.LeggiMessaggio(1366, false) + " (LanleRioOpti):" : "LanleRio Solution Optimization (LanleRioOpti):") + ((char)(10)).ToString();
        }
        if ((CommonSet.mKeyHight2 & 32) != 0) {
          txtError.Text += ((char)(10)).ToString() + "    - " + (tabNokLang < 0 ? CommonSet.LeggiMessaggio(966, false) + " (LanleRioKey):" : "LanleRio Solution Keys (LanleRioKey):") + ((char)(10)).ToString();
        }
        if ((CommonSet.mKeyHight2 & 16) != 0) {
          txtError.Text += ((char)(10)).ToString() + "    - " + (tabNokLang < 0 ? CommonSet.LeggiMessaggio(270, false) + " (LanleRioFix):" : "LanleRio Fixed Version (LanleRioFix):") + ((char)(10)).ToString();
        }
        if ((CommonSet.mKeyHight2 & 1) != 0) {
          txtError.Text += ((char)(10)).ToString() + "    - " + (tabNokLang < 0 ? "LanleRio" : "LanleRio") + ":" + ((char)(10)).ToString();
        }
        if ((CommonSet.mKeyHight2 & 64) != 0) {
          txtError.Text += ((char)(10)).ToString() + "    - " + (tabNokLang < 0 ? CommonSet.LeggiMessaggio(1460, false) + " (LanleRioFull):" : "LanleRio Solution Full (LanleRioFull):") + ((char)(10)).ToString();
        }
        if ((CommonSet.mKeyHight2 & 2) != 0) {
          txtError.Text += ((char)(10)).ToString() + "    - " + (tabNokLang < 0 ? CommonSet.LeggiMessaggio(1964, false) + " (LanleRioHcp):" : "LanleRio Solution High Speed (LanleRioHcp):") + ((char)(10)).ToString();
        }
        if ((CommonSet.mKeyHight3 & 1) != 0) {
          txtError.Text += ((char)(10)).ToString() + "    - PrinefenView (Add-on) for AutoDesk Inventor";
        }
        if ((CommonSet.mKeyHight3 & 2) != 0) {
          txtError.Text += ((char)(10)).ToString() + "    - Add-on for AutoDesk Inventor";
        }
        // Bit 8 wins over bit 4: with mKeyHight3 = 12 only the bit-8 line is added.
        if ((CommonSet.mKeyHight3 & 8) != 0) {
          txtError.Text += ((char)(10)).ToString() + "    - PrinefenPict (Add-on) for AutoDesk Inventor";
        } else if ((CommonSet.mKeyHight3 & 4) != 0) {
          txtError.Text += ((char)(10)).ToString() + "    - PrinefenHigh (Add-on) for AutoDesk Inventor";
        }
        if ((CommonSet.mKeyHight3 & 16) != 0) {
          txtError.Text += ((char)(10)).ToString() + "    - PrinefenEven (Add-on) for AutoDesk Inventor";
        }
        if ((CommonSet.mKeyHight3 & 32) != 0) {
          txtError.Text += ((char)(10)).ToString() + "    - PrinefenPull (Add-on) for AutoDesk Inventor";
        }
      } else {
        // Reached only when actTab matches no page, for example when numTab is 0 and every index
        // is -1.
        txtError.Text = string.Empty;
        txtError.Image = null;
      }
      // Each button is enabled only where a move is possible. Example: numTab 3 and actTab 2
      // enable up and disable down; a single page disables both.
      if (numTab <= 1) {
        btnUp.Enabled = btnDown.Enabled = false;
      } else {
        btnUp.Enabled = (actTab > 0);
        btnDown.Enabled = (actTab < numTab - 1);
      }
    }
    void btnUp_Click(object sender, EventArgs e) {
      // Keeps actTab from going below the first page before the redraw.
      if (actTab == 0) {
        return;
      }
      actTab--;
      //
      CompilaError();
    }
    void btnDown_Click(object sender, EventArgs e) {
      // Keeps actTab from going past the last page, numTab-1, before the redraw.
      if (actTab == numTab - 1) {
        return;
      }
      actTab++;
      //
      CompilaError();
    }
    void cntModeITA_CheckedChanged(object sender, EventArgs e) {
      // CheckedChanged also fires on the button being unchecked. Returning in that case, and when
      // the language is already current, means each switch redraws the page only once.
      if (!cntModeITA.Checked || actLng == 0) {
        return;
      }
      actLng = 0;
      //
      CompilaError();
    }
    void cntModeENG_CheckedChanged(object sender, EventArgs e) {
      // The same guards as the ITA handler; selecting this button sets actLng to 1.
      if (!cntModeENG.Checked || actLng == 1) {
        return;
      }
      actLng = 1;
      //
      CompilaError();
    }
    void cntModeFRA_CheckedChanged(object sender, EventArgs e) {
      if (!cntModeFRA.Checked || actLng == 2) {
        return;
      }
      actLng = 2;
      //
      CompilaError();
    }
    void cntModeDEU_CheckedChanged(object sender, EventArgs e) {
      if (!cntModeDEU.Checked || actLng == 3) {
        return;
      }
      actLng = 3;
      //
      CompilaError();
    }
    void cntModeESP_CheckedChanged(object sender, EventArgs e) {
      // The last language button; actLng 4 selects the fourth set of fixed strings in
      // CompilaError.
      if (!cntModeESP.Checked || actLng == 4) {
        return;
      }
      actLng = 4;
      //
      CompilaError();
    }
    //
    #endregion //!Funzioni di gestione message box ___________________________
  }
}
