/*
 * Dialog that applies the unit chosen in its combo box when the confirm button is clicked. The
 * click handler matches the combo text against the four item strings and stores the matching
 * ELMENTUNIT on FormMain.frmMain. It then reads the unit back through GetCurrentUnit and passes it
 * to dlgAtelier and dlgAutoPlace, calling ChangeCurrentUnit before LimitMaxSize on each. The form
 * closes after every click, including when the text matches no case and nothing changes.
 */
#region Using
using System;
using System.Windows.Forms;
#endregion

namespace MonYo {
    public partial class DialogSettingUnit : Form {
        public DialogSettingUnit(){
            InitializeComponent();
        }

        private void btnEnterElemUnit_Click( object sender, EventArgs e ){
            // Matching is on exact display text, so these strings must stay identical to the combo
            // items set in InitializeComponent. The combo starts with the text "mm(ミリ)", so
            // confirming without a change applies mm. Typed text that differs falls through with
            // no change.
            switch( cmbElementUnit.Text ){
            case "mm(ミリ)":
                FormMain.frmMain.SetCurrentUnit( FormMain.ELMENTUNIT.mm );
                // A null dialog is skipped, so only the dialogs currently assigned receive the new
                // unit and size limit.
                if( FormMain.dlgAtelier != null ){
                    FormMain.dlgAtelier.ChangeCurrentUnit( FormMain.frmMain.GetCurrentUnit() );
                    FormMain.dlgAtelier.LimitMaxSize( FormMain.frmMain.GetCurrentUnit() );
                }
                if( FormMain.dlgAutoPlace != null ) {
                    FormMain.dlgAutoPlace.ChangeCurrentUnit( FormMain.frmMain.GetCurrentUnit() );
                    FormMain.dlgAutoPlace.LimitMaxSize( FormMain.frmMain.GetCurrentUnit() );
                }
                break;
            case "cm(センチ)":
                FormMain.frmMain.SetCurrentUnit( FormMain.ELMENTUNIT.cm );
                if( FormMain.dlgAtelier != null ){
                    FormMain.dlgAtelier.ChangeCurrentUnit( FormMain.frmMain.GetCurrentUnit() );
                    FormMain.dlgAtelier.LimitMaxSize( FormMain.frmMain.GetCurrentUnit() );
                }
                if( FormMain.dlgAutoPlace != null ) {
                    FormMain.dlgAutoPlace.ChangeCurrentUnit( FormMain.frmMain.GetCurrentUnit() );
                    FormMain.dlgAutoPlace.LimitMaxSize( FormMain.frmMain.GetCurrentUnit() );
                }
                break;
            case "inch(インチ)":
                FormMain.frmMain.SetCurrentUnit( FormMain.ELMENTUNIT.inch );
                if( FormMain.dlgAtelier != null ){
                    FormMain.dlgAtelier.ChangeCurrentUnit( FormMain.frmMain.GetCurrentUnit() );
                    FormMain.dlgAtelier.LimitMaxSize( FormMain.frmMain.GetCurrentUnit() );
                }
                if( FormMain.dlgAutoPlace != null ) {
                    FormMain.dlgAutoPlace.ChangeCurrentUnit( FormMain.frmMain.GetCurrentUnit() );
                    FormMain.dlgAutoPlace.LimitMaxSize( FormMain.frmMain.GetCurrentUnit() );
                }
                break;
            case "pix(ピクセル)":
                FormMain.frmMain.SetCurrentUnit( FormMain.ELMENTUNIT.pix );
                if( FormMain.dlgAtelier != null ){
                    FormMain.dlgAtelier.ChangeCurrentUnit( FormMain.frmMain.GetCurrentUnit() );
                    FormMain.dlgAtelier.LimitMaxSize( FormMain.frmMain.GetCurrentUnit() );
                }
                if( FormMain.dlgAutoPlace != null ) {
                    FormMain.dlgAutoPlace.ChangeCurrentUnit( FormMain.frmMain.GetCurrentUnit() );
                    FormMain.dlgAutoPlace.LimitMaxSize( FormMain.frmMain.GetCurrentUnit() );
                }
                break;
            }
            this.Close();
        }
    }
}
