/*
 * Shows the saved settlements from Settaggio.Istanza.Insediamenti in a drop-down so the user can
 * delete one or pick one, and exposes the current pick through Selezionato. On Load the captions
 * are set from Stringhe.Istanza and the combo is refilled with a placeholder string followed by
 * the settlements. Changing the selection swaps btnSeleziona's caption between sAnnulla and
 * sSeleziona, but the button only closes the form, so the caller reads Selezionato afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Zalmevo.GDR.DeD;
using Zalmevo.GDR.DeD.DeD35;

using DeD35 = Zalmevo.GDR.DeD.DeD35;

namespace Zalmevo.GiocoDiRuolo.DungeonAndDrangos.DnD35.GeneratoreCitta
{
    /// <summary>Form per il caricamento di città</summary>
    public class frmCitta : Form
    {
        private ComboBox comboCitta;
        private GroupBox grpCitta;
        private Button btnSeleziona;
        private Button btnElimina;
        /// <summary>Insediamento selezionato, null altrimenti</summary>
        internal DeD35.Insediamento Selezionato { get { if (comboCitta.SelectedItem is DeD35.Insediamento) { return comboCitta.SelectedItem as DeD35.Insediamento; } else return null; } }
        private System.ComponentModel.IContainer components = null;
        /// <summary>Constructor</summary>
        public frmCitta()
        {
            // Must run before Eventi, which subscribes to the controls this creates.
            InitializeComponent();
            Eventi();
        }
        private void Eventi()
        {
            Load += new EventHandler(Carica);
            btnElimina.Click += new EventHandler(Premi);
            btnSeleziona.Click += new EventHandler(Premi);
            comboCitta.SelectedIndexChanged += new EventHandler(Seleziona);
        }
        private void Carica(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (sender is Control)
                {
                    if (sender is Form)
                    {
                        // Only a Load raised by a frmCitta sets captions and fills the list.
                        if (sender is frmCitta) { NomiForm(); Reset(); } return;
                    }
                }
            }
        }
        private void Premi(object sender, EventArgs e) { if (sender != null) { if (sender is Control) { Premi((Control)sender); } } }
        private void Seleziona(object sender, EventArgs e) { if (sender != null) { if (sender is Control) { Seleziona((Control)sender); } } }

        private void NomiForm() { this.Text = Stringhe.Istanza.sCaricaCitta;  grpCitta.Text = Stringhe.Istanza.sCitta;  btnSeleziona.Text = Stringhe.Istanza.sAnnulla; }
        /// <summary>
        /// The placeholder string is not an Insediamento, so choosing it gives a null Selezionato
        /// and the sAnnulla caption.
        /// </summary>
        private void Seleziona(Control sender) { if (sender != null) { if (sender.Name == comboCitta.Name) { btnSeleziona.Text = Selezionato == null ? Stringhe.Istanza.sAnnulla : Stringhe.Istanza.sSeleziona; } } }

        private void Reset() { Reset(comboCitta); }
        private void Reset(ComboBox sender)
        {
            if (sender != null)
            {
                // The placeholder goes in at index 0, ahead of any settlement, so the list is
                // never empty.
                sender.SelectedItem = null; sender.Items.Clear(); sender.Items.Add(Stringhe.Istanza.sNessunInsediamento);

                if (sender.Name == comboCitta.Name) { foreach (DeD35.Insediamento i in Settaggio.Istanza.Insediamenti) { if (i != null)  { sender.Items.Add(i); } } }
            }
        }
        private void Premi(Control sender)
        {
            DeD35.Insediamento i = default;

            if (sender != null)
            {
                // The list is rebuilt even when the placeholder was selected and nothing was
                // deleted, so the user's selection is cleared either way.
                if (sender.Name == btnElimina.Name) { if (comboCitta.SelectedItem != null && (i = comboCitta.SelectedItem as DeD35.Insediamento) != null) { Settaggio.Istanza.EliminaCitta(i); } Reset(comboCitta); }
                else if (sender.Name == btnSeleziona.Name) { Close(); }
                else { }
            }
        }

        /// <summary>Libera le risorse dopo l'uso.</summary>
        protected override void Dispose(bool disposing) { if (disposing && (components != null)) { components.Dispose(); } base.Dispose(disposing); }

        /// <summary>
        /// The Text values set here are replaced by NomiForm when the form loads.
        /// </summary>
        private void InitializeComponent() {
            this.comboCitta = new System.Windows.Forms.ComboBox();
            this.grpCitta = new System.Windows.Forms.GroupBox();
            this.btnSeleziona = new System.Windows.Forms.Button();
            this.btnElimina = new System.Windows.Forms.Button();
            this.grpCitta.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboCitta
            // 
            this.comboCitta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboCitta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCitta.FormattingEnabled = true;
            this.comboCitta.Location = new System.Drawing.Point(6, 19);
            this.comboCitta.Name = "comboCitta";
            this.comboCitta.Size = new System.Drawing.Size(224, 21);
            this.comboCitta.TabIndex = 0;
            // 
            // grpCitta
            // 
            this.grpCitta.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpCitta.Controls.Add(this.btnElimina);
            this.grpCitta.Controls.Add(this.btnSeleziona);
            this.grpCitta.Controls.Add(this.comboCitta);
            this.grpCitta.Location = new System.Drawing.Point(12, 12);
            this.grpCitta.Name = "grpCitta";
            this.grpCitta.Size = new System.Drawing.Size(236, 74);
            this.grpCitta.TabIndex = 3;
            this.grpCitta.TabStop = false;
            this.grpCitta.Text = "Città";
            // 
            // btnSeleziona
            // 
            this.btnSeleziona.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSeleziona.Location = new System.Drawing.Point(6, 45);
            this.btnSeleziona.Name = "btnSeleziona";
            this.btnSeleziona.Size = new System.Drawing.Size(101, 23);
            this.btnSeleziona.TabIndex = 2;
            this.btnSeleziona.Text = "Seleziona";
            this.btnSeleziona.UseVisualStyleBackColor = true;
            // 
            // btnElimina
            // 
            this.btnElimina.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnElimina.Location = new System.Drawing.Point(113, 45);
            this.btnElimina.Name = "btnElimina";
            this.btnElimina.Size = new System.Drawing.Size(117, 23);
            this.btnElimina.TabIndex = 4;
            this.btnElimina.Text = "Elimina";
            this.btnElimina.UseVisualStyleBackColor = true;
            // 
            // frmCitta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 98);
            this.ControlBox = false;
            this.Controls.Add(this.grpCitta);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(276, 114);
            this.Name = "frmCitta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Caricamento della città";
            this.grpCitta.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
