/*
 * Rolls a random city encounter. The user picks a settlement type, a district type, two party
 * options and an average level, and btnTira passes them to DeD35.Insediamento.Tipo.TiraIncontro,
 * showing the returned text in a read-only box. Types passed to the constructor preselect their
 * combos and lock them. On Load, NomiForm sets the captions, then Reset walks the group box's
 * children and fills each combo according to its Name. Every combo change and level change calls
 * Abilita, which enables btnTira only while all four combos hold an item of the expected type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Zalmevo.GDR.DeD;
using Zalmevo.GDR.DeD.DeD35;

using DeD35 = Zalmevo.GDR.DeD.DeD35;
using Quartiere = Zalmevo.GDR.DeD.DeD35.Insediamento.Quartiere;

namespace Zalmevo.GiocoDiRuolo.DungeonAndDrangos.DnD35.GeneratoreCitta
{
    /// <summary>Form per gestione incontri casuali cittadini</summary>
    public class frmIncontro : Form
    {
        private GroupBox grpIncontro;
        private Label lblIncontroAzione;
        private Button btnTira;
        private Label lblIncontroLivello;
        private NumericUpDown nmrIncontroLivello;
        private Label lblIncontroFamosi;
        private ComboBox comboIncontroAzione;
        private ComboBox comboIncontroFamosi;
        private Label lblIncontroQuartiere;
        private TextBox txtIncontro;
        private ComboBox comboIncontroQuartiere;
        private ComboBox comboIncontroInsediamento;
        private Label lblIncontroInsediamento;
        /// <summary>
        /// When null, the settlement combo stays free to choose; when set, Reset selects it and
        /// disables the combo.
        /// </summary>
        private DeD35.Insediamento.Tipo tInsediamento = null;
        private Quartiere.Tipo tQuartiere = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>Constructor</summary>
        /// <param name="insediamento">Tipo di insediamento</param>
        /// <param name="quartiere">Tipo di quartiere</param>
        public frmIncontro(DeD35.Insediamento.Tipo insediamento = null, Quartiere.Tipo quartiere = null)
        {
            InitializeComponent();
            Eventi();
            // Stored after the controls exist but before Load, so Reset can see them when the form
            // is shown.
            tInsediamento = insediamento; tQuartiere = quartiere;
        }
        private void Eventi()
        {
            Load += new EventHandler(Carica);
            btnTira.Click += new EventHandler(Premi);
            nmrIncontroLivello.ValueChanged += new EventHandler(Aggiorna);
            comboIncontroAzione.SelectedIndexChanged += new EventHandler(Seleziona);
            comboIncontroFamosi.SelectedIndexChanged += new EventHandler(Seleziona);
            comboIncontroInsediamento.SelectedIndexChanged += new EventHandler(Seleziona);
            comboIncontroQuartiere.SelectedIndexChanged += new EventHandler(Seleziona);
        }
        private void Aggiorna(object sender, EventArgs e) { if (sender is Control) { Aggiorna((Control)sender); } }
        private void Carica(object sender, EventArgs e) { if (sender is Control) { if (sender is Form) { if (sender is frmIncontro) { NomiForm(); Reset(); } else { } } else { } } }
        private void Premi(object sender, EventArgs e) { if (sender is Control) { Premi((Control)sender); } }
        private void Seleziona(object sender, EventArgs e) { if (sender is Control) { Seleziona((Control)sender); } }

        /// <summary>
        /// The button is first disabled. A false abilita leaves it off. A true abilita does not
        /// enable btnTira by itself: the check on all four combos is rerun, so one valid change
        /// cannot enable Tira while another combo is still empty. Any other button is simply
        /// enabled.
        /// </summary>
        private void Abilita(Button sender, bool abilita)
        {
            if (sender != null) {
                sender.Enabled = false;

                if (abilita)
                {
                    if (sender.Name == btnTira.Name) { sender.Enabled = comboIncontroInsediamento.SelectedItem != null && comboIncontroInsediamento.SelectedItem is DeD35.Insediamento.Tipo && comboIncontroQuartiere.SelectedItem != null && comboIncontroQuartiere.SelectedItem is Quartiere.Tipo && comboIncontroFamosi.SelectedItem != null && comboIncontroFamosi.SelectedItem is DeD35.Insediamento.Tipo.PartyFamoso && comboIncontroAzione.SelectedItem != null && comboIncontroAzione.SelectedItem is DeD35.Insediamento.Tipo.PartyInCercaAzione; return; }
                    sender.Enabled = true;
                }
            }
        }
        private void Aggiorna(Control sender) { if (sender != null) { if (sender is NumericUpDown) { Aggiorna((NumericUpDown)sender); } else { } } }
        /// <summary>
        /// Minimum is 1, so Value &gt; 0 always holds within the range, and a level change just
        /// reruns the full combo check.
        /// </summary>
        private void Aggiorna(NumericUpDown sender) { if (sender != null) { if (sender.Name == nmrIncontroLivello.Name) { Abilita(btnTira, nmrIncontroLivello.Value > 0); } else {  } } }
        /// <summary>
        /// The district label takes the first element of sQuartiere.
        /// </summary>
        private void NomiForm() { Text = Stringhe.Istanza.sIncontriCasualiCittadini;  btnTira.Text = Stringhe.Istanza.sTira; grpIncontro.Text = Stringhe.Istanza.sIncontroCasuale; lblIncontroAzione.Text = Stringhe.Istanza.sCercaAzione; lblIncontroLivello.Text = Stringhe.Istanza.sLivelloMedio; lblIncontroFamosi.Text = Stringhe.Istanza.sParticolarmenteFamosi; lblIncontroInsediamento.Text = Stringhe.Istanza.sInsediamento; lblIncontroQuartiere.Text = Stringhe.Istanza.sQuartiere[0]; }
        private void Reset() { Reset(grpIncontro); }
        /// <summary>
        /// Each combo is emptied, then refilled according to its Name: with every value of its
        /// enum, or with the non-null entries of Tipo.Tipi or TipiStandard. If a preset type is not
        /// among the items, nothing is selected, yet the combo is still disabled.
        /// </summary>
        private void Reset(ComboBox sender)
        {
            if (sender != null)
            {
                sender.SelectedItem = null;
                sender.Items.Clear();

                if (sender.Name == comboIncontroFamosi.Name) { foreach (DeD35.Insediamento.Tipo.PartyFamoso v in Enum.GetValues(typeof(DeD35.Insediamento.Tipo.PartyFamoso))) { sender.Items.Add(v); } }
                else if (sender.Name == comboIncontroAzione.Name) { foreach (DeD35.Insediamento.Tipo.PartyInCercaAzione v in Enum.GetValues(typeof(DeD35.Insediamento.Tipo.PartyInCercaAzione))) { sender.Items.Add(v); } }
                else if (sender.Name == comboIncontroInsediamento.Name) { foreach (DeD35.Insediamento.Tipo v in DeD35.Insediamento.Tipo.Tipi) { if(v != null) { sender.Items.Add(v); } } if(tInsediamento != null) { sender.SelectedItem = tInsediamento; sender.Enabled = false; } }
                else if (sender.Name == comboIncontroQuartiere.Name) { foreach (Quartiere.Tipo v in Quartiere.Tipo.TipiStandard) { if (v != null) { sender.Items.Add(v); } } if(tQuartiere != null) { sender.SelectedItem = tQuartiere; sender.Enabled = false; } }
                else { }
            }
        }
        private void Reset(Control sender) { if (sender != null) { if (sender is ComboBox) { Reset((ComboBox)sender); } else if (sender is GroupBox) { Reset((GroupBox)sender); } else { } } }
        /// <summary>
        /// Only direct children are visited. Labels, the text box, the numeric box and the button
        /// reach Reset(Control) and are ignored, so an earlier result stays in txtIncontro.
        /// </summary>
        private void Reset(GroupBox sender) { if (sender != null) { foreach (Control c in sender.Controls) { if (c != null) { Reset(c); } } } }
        private void Seleziona(Control sender) { if (sender != null) { if (sender is ComboBox) { Seleziona((ComboBox)sender); } else { } } }
        private void Seleziona(ComboBox sender)
        {
            if (sender != null)
            {
                if (sender.Name == comboIncontroAzione.Name) { Abilita(btnTira, sender.SelectedItem != null && sender.SelectedItem is DeD35.Insediamento.Tipo.PartyInCercaAzione); }
                else if (sender.Name == comboIncontroFamosi.Name) { Abilita(btnTira, sender.SelectedItem != null && sender.SelectedItem is DeD35.Insediamento.Tipo.PartyFamoso); }
                else if (sender.Name == comboIncontroInsediamento.Name) { Abilita(btnTira, sender.SelectedItem != null && sender.SelectedItem is DeD35.Insediamento.Tipo); }
                else if (sender.Name == comboIncontroQuartiere.Name) { Abilita(btnTira, sender.SelectedItem != null && sender.SelectedItem is Quartiere.Tipo); }
                else { }
            }
        }
        private void Premi(Control sender)
        {
            DeD35.Insediamento.Tipo i = default;
            Quartiere.Tipo q = default;
            DeD35.Insediamento.Tipo.PartyInCercaAzione a = default;
            DeD35.Insediamento.Tipo.PartyFamoso f = default;
            int l = default;

            if (sender != null)
            {
                if (sender.Name == btnTira.Name) {
                    // Each combo must hold the right type. The level is converted to text, split
                    // on the first character of Etichette.cVirgole, and the part before it is
                    // parsed. For example, a Value of 12 gives "12" and l = 12. If parsing fails,
                    // no roll is made.
                    if (comboIncontroInsediamento.SelectedItem != null && comboIncontroQuartiere.SelectedItem != null && comboIncontroAzione.SelectedItem != null && comboIncontroFamosi.SelectedItem != null && (i = comboIncontroInsediamento.SelectedItem as DeD35.Insediamento.Tipo) != null && (q = comboIncontroQuartiere.SelectedItem as Quartiere.Tipo) != null && comboIncontroAzione.SelectedItem is DeD35.Insediamento.Tipo.PartyInCercaAzione && (a = (DeD35.Insediamento.Tipo.PartyInCercaAzione)comboIncontroAzione.SelectedItem) == a && comboIncontroFamosi.SelectedItem is DeD35.Insediamento.Tipo.PartyFamoso && (f = (DeD35.Insediamento.Tipo.PartyFamoso)comboIncontroFamosi.SelectedItem) == f && int.TryParse((nmrIncontroLivello.Value.ToString().Split(Etichette.cVirgole[0]))[0], out l)) {
                        // The rolled text replaces whatever the box held before.
                        txtIncontro.Text = DeD35.Insediamento.Tipo.TiraIncontro(i,q,l,f,a);
                    }
                    else { }
                }
                else { }
            }
        }

        /// <summary>Libera le risorse dopo l'uso.</summary>
        protected override void Dispose(bool disposing) { if (disposing && (components != null)) { components.Dispose(); } base.Dispose(disposing); }

        /// <summary>
        /// The level is limited to 1–30 and starts at 1. The Text values set here are replaced by
        /// NomiForm at Load.
        /// </summary>
        private void InitializeComponent() {
            this.grpIncontro = new System.Windows.Forms.GroupBox();
            this.lblIncontroLivello = new System.Windows.Forms.Label();
            this.nmrIncontroLivello = new System.Windows.Forms.NumericUpDown();
            this.lblIncontroFamosi = new System.Windows.Forms.Label();
            this.lblIncontroAzione = new System.Windows.Forms.Label();
            this.comboIncontroAzione = new System.Windows.Forms.ComboBox();
            this.comboIncontroFamosi = new System.Windows.Forms.ComboBox();
            this.lblIncontroQuartiere = new System.Windows.Forms.Label();
            this.txtIncontro = new System.Windows.Forms.TextBox();
            this.btnTira = new System.Windows.Forms.Button();
            this.comboIncontroQuartiere = new System.Windows.Forms.ComboBox();
            this.comboIncontroInsediamento = new System.Windows.Forms.ComboBox();
            this.lblIncontroInsediamento = new System.Windows.Forms.Label();
            this.grpIncontro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrIncontroLivello)).BeginInit();
            this.SuspendLayout();
            // 
            // grpIncontro
            // 
            this.grpIncontro.Controls.Add(this.lblIncontroLivello);
            this.grpIncontro.Controls.Add(this.nmrIncontroLivello);
            this.grpIncontro.Controls.Add(this.lblIncontroFamosi);
            this.grpIncontro.Controls.Add(this.lblIncontroAzione);
            this.grpIncontro.Controls.Add(this.comboIncontroAzione);
            this.grpIncontro.Controls.Add(this.comboIncontroFamosi);
            this.grpIncontro.Controls.Add(this.lblIncontroQuartiere);
            this.grpIncontro.Controls.Add(this.txtIncontro);
            this.grpIncontro.Controls.Add(this.btnTira);
            this.grpIncontro.Controls.Add(this.comboIncontroQuartiere);
            this.grpIncontro.Controls.Add(this.comboIncontroInsediamento);
            this.grpIncontro.Controls.Add(this.lblIncontroInsediamento);
            this.grpIncontro.Location = new System.Drawing.Point(12, 12);
            this.grpIncontro.Name = "grpIncontro";
            this.grpIncontro.Size = new System.Drawing.Size(325, 185);
            this.grpIncontro.TabIndex = 0;
            this.grpIncontro.TabStop = false;
            this.grpIncontro.Text = "Incontro casuale";
            // 
            // lblIncontroLivello
            // 
            this.lblIncontroLivello.AutoSize = true;
            this.lblIncontroLivello.Location = new System.Drawing.Point(6, 129);
            this.lblIncontroLivello.Name = "lblIncontroLivello";
            this.lblIncontroLivello.Size = new System.Drawing.Size(94, 13);
            this.lblIncontroLivello.TabIndex = 1;
            this.lblIncontroLivello.Text = "Livello medio party";
            // 
            // nmrIncontroLivello
            // 
            this.nmrIncontroLivello.Location = new System.Drawing.Point(131, 127);
            this.nmrIncontroLivello.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nmrIncontroLivello.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmrIncontroLivello.Name = "nmrIncontroLivello";
            this.nmrIncontroLivello.Size = new System.Drawing.Size(188, 20);
            this.nmrIncontroLivello.TabIndex = 2;
            this.nmrIncontroLivello.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblIncontroFamosi
            // 
            this.lblIncontroFamosi.AutoSize = true;
            this.lblIncontroFamosi.Location = new System.Drawing.Point(6, 103);
            this.lblIncontroFamosi.Name = "lblIncontroFamosi";
            this.lblIncontroFamosi.Size = new System.Drawing.Size(119, 13);
            this.lblIncontroFamosi.TabIndex = 1;
            this.lblIncontroFamosi.Text = "Particolarmente famosi?";
            // 
            // lblIncontroAzione
            // 
            this.lblIncontroAzione.AutoSize = true;
            this.lblIncontroAzione.Location = new System.Drawing.Point(6, 76);
            this.lblIncontroAzione.Name = "lblIncontroAzione";
            this.lblIncontroAzione.Size = new System.Drawing.Size(94, 13);
            this.lblIncontroAzione.TabIndex = 1;
            this.lblIncontroAzione.Text = "In cerca d\'azione?";
            // 
            // comboIncontroAzione
            // 
            this.comboIncontroAzione.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboIncontroAzione.FormattingEnabled = true;
            this.comboIncontroAzione.Location = new System.Drawing.Point(131, 73);
            this.comboIncontroAzione.Name = "comboIncontroAzione";
            this.comboIncontroAzione.Size = new System.Drawing.Size(188, 21);
            this.comboIncontroAzione.TabIndex = 5;
            // 
            // comboIncontroFamosi
            // 
            this.comboIncontroFamosi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboIncontroFamosi.FormattingEnabled = true;
            this.comboIncontroFamosi.Location = new System.Drawing.Point(131, 100);
            this.comboIncontroFamosi.Name = "comboIncontroFamosi";
            this.comboIncontroFamosi.Size = new System.Drawing.Size(188, 21);
            this.comboIncontroFamosi.TabIndex = 4;
            // 
            // lblIncontroQuartiere
            // 
            this.lblIncontroQuartiere.AutoSize = true;
            this.lblIncontroQuartiere.Location = new System.Drawing.Point(6, 49);
            this.lblIncontroQuartiere.Name = "lblIncontroQuartiere";
            this.lblIncontroQuartiere.Size = new System.Drawing.Size(50, 13);
            this.lblIncontroQuartiere.TabIndex = 0;
            this.lblIncontroQuartiere.Text = "Quartiere";
            // 
            // txtIncontro
            // 
            this.txtIncontro.Location = new System.Drawing.Point(49, 153);
            this.txtIncontro.Name = "txtIncontro";
            this.txtIncontro.ReadOnly = true;
            this.txtIncontro.Size = new System.Drawing.Size(270, 20);
            this.txtIncontro.TabIndex = 3;
            // 
            // btnTira
            // 
            this.btnTira.Location = new System.Drawing.Point(6, 151);
            this.btnTira.Name = "btnTira";
            this.btnTira.Size = new System.Drawing.Size(37, 23);
            this.btnTira.TabIndex = 2;
            this.btnTira.Text = "Tira";
            this.btnTira.UseVisualStyleBackColor = true;
            // 
            // comboIncontroQuartiere
            // 
            this.comboIncontroQuartiere.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboIncontroQuartiere.FormattingEnabled = true;
            this.comboIncontroQuartiere.Location = new System.Drawing.Point(131, 46);
            this.comboIncontroQuartiere.Name = "comboIncontroQuartiere";
            this.comboIncontroQuartiere.Size = new System.Drawing.Size(188, 21);
            this.comboIncontroQuartiere.TabIndex = 2;
            // 
            // comboIncontroInsediamento
            // 
            this.comboIncontroInsediamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboIncontroInsediamento.FormattingEnabled = true;
            this.comboIncontroInsediamento.Location = new System.Drawing.Point(131, 19);
            this.comboIncontroInsediamento.Name = "comboIncontroInsediamento";
            this.comboIncontroInsediamento.Size = new System.Drawing.Size(188, 21);
            this.comboIncontroInsediamento.TabIndex = 1;
            // 
            // lblIncontroInsediamento
            // 
            this.lblIncontroInsediamento.AutoSize = true;
            this.lblIncontroInsediamento.Location = new System.Drawing.Point(6, 22);
            this.lblIncontroInsediamento.Name = "lblIncontroInsediamento";
            this.lblIncontroInsediamento.Size = new System.Drawing.Size(70, 13);
            this.lblIncontroInsediamento.TabIndex = 0;
            this.lblIncontroInsediamento.Text = "Insediamento";
            // 
            // frmIncontro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 208);
            this.Controls.Add(this.grpIncontro);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIncontro";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Incontri casuali cittadini";
            this.grpIncontro.ResumeLayout(false);
            this.grpIncontro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrIncontroLivello)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
