/*
 * Rolls a settlement from the name, type and child percentage inputs, keeps it in iInsediamento as
 * the one shown, and renders it as read-only text. Load fills the captions from Stringhe.Istanza
 * and the type list from Settaggio.Istanza before the first Mostra, so both must be ready before
 * the form loads. All five buttons share one Premi handler that branches on the control's Name.
 * Closing from btnChiudi goes through Close, so it gets the same confirmation in Chiudi as closing
 * from the window frame.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Zalmevo.GDR.DeD;
using Zalmevo.GDR.DeD.DeD35;

using DeD35 = Zalmevo.GDR.DeD.DeD35;

namespace Zalmevo.GiocoDiRuolo.DungeonAndDrangos.DnD35.GeneratoreCitta
{
    /// <summary>Form principale: genera, mostra, salva e carica gli insediamenti</summary>
    public class frmMain : Form
    {
        private GroupBox grpInsediamento;
        private Label lblNome;
        private TextBox txtNome;
        private Label lblTipo;
        private ComboBox comboTipo;
        private Label lblBambini;
        private NumericUpDown nmrBambini;
        private Button btnTira;
        private TextBox txtInsediamento;
        private GroupBox grpPulsanti;
        private Button btnSalva;
        private Button btnCarica;
        private Button btnIncontro;
        private Button btnChiudi;
        /// <summary>Insediamento mostrato, null se nessuno</summary>
        private DeD35.Insediamento iInsediamento = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>Constructor</summary>
        public frmMain()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because it subscribes to the buttons created there;
            // before that call they are still null.
            Eventi();
        }
        private void Eventi()
        {
            Load += new EventHandler(Carica);
            FormClosing += new FormClosingEventHandler(Chiudi);
            btnTira.Click += new EventHandler(Premi);
            btnSalva.Click += new EventHandler(Premi);
            btnCarica.Click += new EventHandler(Premi);
            btnIncontro.Click += new EventHandler(Premi);
            btnChiudi.Click += new EventHandler(Premi);
        }
        /// <summary>
        /// Load's sender is the form itself. Captions are set before Reset because Reset ends in
        /// Mostra, which reads the same Stringhe texts.
        /// </summary>
        private void Carica(object sender, EventArgs e) { if (sender is frmMain) { NomiForm(); Reset(); } }
        /// <summary>
        /// Non-Control senders are ignored; the overload below does the dispatch.
        /// </summary>
        private void Premi(object sender, EventArgs e) { if (sender is Control) { Premi((Control)sender); } }
        /// <summary>Closing asks first; answering no keeps the form open.</summary>
        private void Chiudi(object sender, FormClosingEventArgs e) { if (MessageBox.Show(this, Stringhe.Istanza.sSicuroChiudere, Stringhe.Istanza.sChiusura, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) { e.Cancel = true; } }

        /// <summary>
        /// sSalva and sCarica are arrays, and only their first entry becomes the button caption.
        /// </summary>
        private void NomiForm() { Text = Stringhe.Istanza.sGeneratoreCitta; grpInsediamento.Text = Stringhe.Istanza.sInsediamento; lblNome.Text = Stringhe.Istanza.sNome; lblTipo.Text = Stringhe.Istanza.sTipo; lblBambini.Text = Stringhe.Istanza.sBambini; btnTira.Text = Stringhe.Istanza.sTira; grpPulsanti.Text = Stringhe.Istanza.sPulsantiGestione; btnSalva.Text = Stringhe.Istanza.sSalva[0]; btnCarica.Text = Stringhe.Istanza.sCarica[0]; btnIncontro.Text = Stringhe.Istanza.sIncontro; btnChiudi.Text = Stringhe.Istanza.sChiudi; }
        /// <summary>
        /// The type combo starts with nothing selected, which means a type rolled at random.
        /// </summary>
        private void Reset() { comboTipo.SelectedItem = null; comboTipo.Items.Clear(); foreach (DeD35.Insediamento.Tipo t in Settaggio.Istanza.vTipiInsediamento) { comboTipo.Items.Add(t); } Mostra(iInsediamento); }
        /// <summary>
        /// Each branch compares Names set in InitializeComponent, so two controls sharing a Name
        /// would both take the first matching branch. Carica shows the chosen settlement only when
        /// the dialog leaves Selezionato set; otherwise the one on screen stays. Incontro reopens
        /// the single form held by Settaggio rather than building a new one.
        /// </summary>
        private void Premi(Control sender)
        {
            if (sender != null)
            {
                // More NPCs than the type's maximum of adults make the roll fail: it is logged and shown.
                if (sender.Name == btnTira.Name) { try { Mostra(Tira()); } catch (ArgumentOutOfRangeException er) { Settaggio.Istanza.SalvaErrore(er); MessageBox.Show(this, er.Message, Stringhe.Istanza.sErrore); } }
                else if (sender.Name == btnSalva.Name) { if (iInsediamento != null) { Settaggio.Istanza.SalvaCitta(iInsediamento); } }
                else if (sender.Name == btnCarica.Name) { using (frmCitta frm = new frmCitta()) { frm.ShowDialog(this); if (frm.Selezionato != null) { Mostra(frm.Selezionato); } } }
                else if (sender.Name == btnIncontro.Name) { Settaggio.Istanza.frmIncontro.ShowDialog(this); }
                else if (sender.Name == btnChiudi.Name) { Close(); }
                else { }
            }
        }

        /// <summary>
        /// Rolls a whole settlement of the chosen type. The districts are rolled last, one per
        /// thousand adults, because TiraPNG can raise the adults to the number of NPCs.
        /// </summary>
        private DeD35.Insediamento Tira()
        {
            // The as cast yields null both with nothing selected and with a non-Tipo item, and
            // either case falls back to a random type.
            DeD35.Insediamento.Tipo tipo = comboTipo.SelectedItem as DeD35.Insediamento.Tipo ?? DeD35.Insediamento.Tipo.TiraTipo();
            DeD35.Insediamento.PotereCentrale[] poteri = tipo.TiraPoteriCentrali();
            // The legality takes the first power's alignment, so poteri must hold at least one
            // element.
            DeD35.Insediamento.Legalita legalita = new DeD35.Insediamento.Legalita(poteri[0].Allineamento, DeD35.Insediamento.Legalita.ColpiDiStato.Tira(), DeD35.Insediamento.Legalita.TiraCorruzione(), DeD35.Insediamento.Legalita.TiraStatusSociale(), DeD35.Insediamento.Legalita.TiraImposizioneLegge(), DeD35.Insediamento.Legalita.CodicePenale.Tira());
            // A blank name such as "  " becomes the type's name, but a real name keeps its spaces:
            // " Borgo " is stored as typed.
            string nome = string.IsNullOrEmpty(txtNome.Text.Trim()) ? tipo.Nome : txtNome.Text;

            // Districts are passed as null here and filled at the end of the method. The decimal
            // percentage is cast to int, which drops any fraction.
            DeD35.Insediamento i = new DeD35.Insediamento(DeD35.Insediamento.TiraAllineamento(), new DeD35.Insediamento.NumeroAbitanti(tipo.TiraAbitanti(), (int)nmrBambini.Value), nome, tipo, DeD35.Insediamento.TiraAttributo(), poteri, null, legalita);
            i.CapoGuardie = DeD35.Insediamento.TiraCapoGuardie();
            // Must follow the constructor and precede the districts: the district count below is
            // read afterwards.
            i.TiraPNG();
            // A count of 3 yields three districts with empty names, each with its own rolled type
            // and prosperity. A count of 0 gives an empty array rather than null, which keeps
            // Mostra's loop working.
            i.Quartieri = Enumerable.Range(0, i.Abitanti.Quartieri).Select(q => new DeD35.Insediamento.Quartiere("", DeD35.Insediamento.Quartiere.Tipo.TiraTipo(), DeD35.Insediamento.Quartiere.TiraProsperita())).ToArray();
            return i;
        }
        /// <summary>
        /// Shows the settlement, or nothing when null; Salva is enabled only with a settlement shown.
        /// The same NPC text is written once with its count.
        /// </summary>
        private void Mostra(DeD35.Insediamento insediamento)
        {
            // The field is set before the null check, so Mostra(null) also forgets the previous
            // settlement and disables Salva.
            iInsediamento = insediamento;
            btnSalva.Enabled = insediamento != null;
            if (insediamento == null) { txtInsediamento.Clear(); return; }

            Stringhe s = Stringhe.Istanza;
            DeD35.Insediamento.Legalita l = insediamento.modLegalita;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(s.sNome + ": " + insediamento.Nome);
            sb.AppendLine(s.sTipo + ": " + insediamento.TipoInsediamento.Nome);
            // The children figure is the percentage, with the derived number of children in
            // parentheses, followed by the total.
            sb.AppendLine(s.sAdulti + ": " + insediamento.Abitanti.Adulti + "   " + s.sBambini + ": " + insediamento.Abitanti.Percentuale + " (" + insediamento.Abitanti.Bambini + ")   " + s.sAbitanti + ": " + insediamento.Abitanti.Totali);
            sb.AppendLine(s.sAllineamento + ": " + NomeAllineamento(insediamento.Allineamento));
            sb.AppendLine(s.sAttributo + ": " + insediamento.Attributo);
            sb.AppendLine(s.sCapoGuardie + ": " + insediamento.CapoGuardie);
            sb.AppendLine(s.sPotereCentrale[1] + ":");
            foreach (DeD35.Insediamento.PotereCentrale p in insediamento.PoteriCentrali) { sb.AppendLine("  " + p.Nome + " (" + p.Tipo + ", " + NomeAllineamento(p.Allineamento) + ")"); }
            sb.AppendLine(s.sLegalita + ": " + l.Rango);
            // Penal code and coups each show a rank word followed by a number of years in
            // parentheses.
            sb.AppendLine("  " + s.sCodicePenale + ": " + l.Legislatura.Antichita + " (" + l.Legislatura.Anni + ")");
            sb.AppendLine("  " + s.sColpiStato + ": " + l.ColpiStato.Golpe + " (" + l.ColpiStato.Anni + ")");
            sb.AppendLine("  " + s.sCorruzione + ": " + l.Corruzione);
            sb.AppendLine("  " + s.sImposizioneLegge + ": " + l.ImposizioneLegge);
            sb.AppendLine("  " + s.sDiscriminazione + ": " + l.StatusSociale);
            sb.AppendLine(s.sQuartiere[1] + ":");
            foreach (DeD35.Insediamento.Quartiere q in insediamento.Quartieri) { sb.AppendLine("  " + q.Nome + " (" + q.TipoQuartiere.Nome + ", " + s.sProsperita + ": " + q.Prosperita + ")"); }
            sb.AppendLine(s.sPNG + ":");
            // GroupBy uses the entries' default equality and keeps first-appearance order, so
            // ["Guard","Guard","Priest"] prints "2 Guard" then "1 Priest".
            foreach (var png in insediamento.PNG.GroupBy(p => p)) { sb.AppendLine("  " + png.Count() + " " + png.Key); }
            txtInsediamento.Text = sb.ToString();
        }
        /// <summary>Law-chaos word first, as Allineamento.ToString, in the loaded language.</summary>
        private static string NomeAllineamento(Allineamento a)
        {
            Stringhe s = Stringhe.Istanza;
            // Any value other than Legale or Caotico reads as neutral, and the same holds for the
            // good-evil axis, so a fully neutral alignment prints the neutral word twice.
            string legge = a.Legge == GDR.DeD.Allineamento.LeggeCaos.Legale ? s.sLegale : (a.Legge == GDR.DeD.Allineamento.LeggeCaos.Caotico ? s.sCaotico : s.sNeutrale);
            string bene = a.Bene == GDR.DeD.Allineamento.BeneMale.Buono ? s.sBuono : (a.Bene == GDR.DeD.Allineamento.BeneMale.Malvagio ? s.sMalvagio : s.sNeutrale);
            return legge + " " + bene;
        }

        /// <summary>Libera le risorse dopo l'uso.</summary>
        protected override void Dispose(bool disposing) { if (disposing && (components != null)) { components.Dispose(); } base.Dispose(disposing); }

        /// <summary>
        /// The captions set here are overwritten by NomiForm on Load. btnSalva starts disabled
        /// until Mostra receives a settlement. nmrBambini starts at 40 within NumericUpDown's
        /// default range of 0 to 100.
        /// </summary>
        private void InitializeComponent() {
            this.grpInsediamento = new System.Windows.Forms.GroupBox();
            this.lblNome = new System.Windows.Forms.Label();
            this.txtNome = new System.Windows.Forms.TextBox();
            this.lblTipo = new System.Windows.Forms.Label();
            this.comboTipo = new System.Windows.Forms.ComboBox();
            this.lblBambini = new System.Windows.Forms.Label();
            this.nmrBambini = new System.Windows.Forms.NumericUpDown();
            this.btnTira = new System.Windows.Forms.Button();
            this.txtInsediamento = new System.Windows.Forms.TextBox();
            this.grpPulsanti = new System.Windows.Forms.GroupBox();
            this.btnSalva = new System.Windows.Forms.Button();
            this.btnCarica = new System.Windows.Forms.Button();
            this.btnIncontro = new System.Windows.Forms.Button();
            this.btnChiudi = new System.Windows.Forms.Button();
            this.grpInsediamento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrBambini)).BeginInit();
            this.grpPulsanti.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpInsediamento
            // 
            this.grpInsediamento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpInsediamento.Controls.Add(this.lblNome);
            this.grpInsediamento.Controls.Add(this.txtNome);
            this.grpInsediamento.Controls.Add(this.lblTipo);
            this.grpInsediamento.Controls.Add(this.comboTipo);
            this.grpInsediamento.Controls.Add(this.lblBambini);
            this.grpInsediamento.Controls.Add(this.nmrBambini);
            this.grpInsediamento.Controls.Add(this.btnTira);
            this.grpInsediamento.Location = new System.Drawing.Point(12, 12);
            this.grpInsediamento.Name = "grpInsediamento";
            this.grpInsediamento.Size = new System.Drawing.Size(460, 128);
            this.grpInsediamento.TabIndex = 0;
            this.grpInsediamento.TabStop = false;
            this.grpInsediamento.Text = "Insediamento";
            // 
            // lblNome
            // 
            this.lblNome.AutoSize = true;
            this.lblNome.Location = new System.Drawing.Point(6, 22);
            this.lblNome.Name = "lblNome";
            this.lblNome.Size = new System.Drawing.Size(35, 13);
            this.lblNome.TabIndex = 0;
            this.lblNome.Text = "Nome";
            // 
            // txtNome
            // 
            this.txtNome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNome.Location = new System.Drawing.Point(100, 19);
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(354, 20);
            this.txtNome.TabIndex = 1;
            // 
            // lblTipo
            // 
            this.lblTipo.AutoSize = true;
            this.lblTipo.Location = new System.Drawing.Point(6, 49);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new System.Drawing.Size(28, 13);
            this.lblTipo.TabIndex = 2;
            this.lblTipo.Text = "Tipo";
            // 
            // comboTipo
            // 
            this.comboTipo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTipo.FormattingEnabled = true;
            this.comboTipo.Location = new System.Drawing.Point(100, 46);
            this.comboTipo.Name = "comboTipo";
            this.comboTipo.Size = new System.Drawing.Size(354, 21);
            this.comboTipo.TabIndex = 3;
            // 
            // lblBambini
            // 
            this.lblBambini.AutoSize = true;
            this.lblBambini.Location = new System.Drawing.Point(6, 75);
            this.lblBambini.Name = "lblBambini";
            this.lblBambini.Size = new System.Drawing.Size(66, 13);
            this.lblBambini.TabIndex = 4;
            this.lblBambini.Text = "% di bambini";
            // 
            // nmrBambini
            // 
            this.nmrBambini.Location = new System.Drawing.Point(100, 73);
            this.nmrBambini.Name = "nmrBambini";
            this.nmrBambini.Size = new System.Drawing.Size(80, 20);
            this.nmrBambini.TabIndex = 5;
            this.nmrBambini.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            // 
            // btnTira
            // 
            this.btnTira.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTira.Location = new System.Drawing.Point(354, 99);
            this.btnTira.Name = "btnTira";
            this.btnTira.Size = new System.Drawing.Size(100, 23);
            this.btnTira.TabIndex = 6;
            this.btnTira.Text = "Tira";
            this.btnTira.UseVisualStyleBackColor = true;
            // 
            // txtInsediamento
            // 
            this.txtInsediamento.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInsediamento.Location = new System.Drawing.Point(12, 146);
            this.txtInsediamento.Multiline = true;
            this.txtInsediamento.Name = "txtInsediamento";
            this.txtInsediamento.ReadOnly = true;
            this.txtInsediamento.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInsediamento.Size = new System.Drawing.Size(460, 300);
            this.txtInsediamento.TabIndex = 1;
            this.txtInsediamento.WordWrap = false;
            // 
            // grpPulsanti
            // 
            this.grpPulsanti.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPulsanti.Controls.Add(this.btnSalva);
            this.grpPulsanti.Controls.Add(this.btnCarica);
            this.grpPulsanti.Controls.Add(this.btnIncontro);
            this.grpPulsanti.Controls.Add(this.btnChiudi);
            this.grpPulsanti.Location = new System.Drawing.Point(12, 452);
            this.grpPulsanti.Name = "grpPulsanti";
            this.grpPulsanti.Size = new System.Drawing.Size(460, 50);
            this.grpPulsanti.TabIndex = 2;
            this.grpPulsanti.TabStop = false;
            this.grpPulsanti.Text = "Pulsanti di gestione";
            // 
            // btnSalva
            // 
            this.btnSalva.Enabled = false;
            this.btnSalva.Location = new System.Drawing.Point(6, 19);
            this.btnSalva.Name = "btnSalva";
            this.btnSalva.Size = new System.Drawing.Size(106, 23);
            this.btnSalva.TabIndex = 0;
            this.btnSalva.Text = "Salva";
            this.btnSalva.UseVisualStyleBackColor = true;
            // 
            // btnCarica
            // 
            this.btnCarica.Location = new System.Drawing.Point(118, 19);
            this.btnCarica.Name = "btnCarica";
            this.btnCarica.Size = new System.Drawing.Size(106, 23);
            this.btnCarica.TabIndex = 1;
            this.btnCarica.Text = "Carica";
            this.btnCarica.UseVisualStyleBackColor = true;
            // 
            // btnIncontro
            // 
            this.btnIncontro.Location = new System.Drawing.Point(230, 19);
            this.btnIncontro.Name = "btnIncontro";
            this.btnIncontro.Size = new System.Drawing.Size(106, 23);
            this.btnIncontro.TabIndex = 2;
            this.btnIncontro.Text = "Incontro";
            this.btnIncontro.UseVisualStyleBackColor = true;
            // 
            // btnChiudi
            // 
            this.btnChiudi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChiudi.Location = new System.Drawing.Point(348, 19);
            this.btnChiudi.Name = "btnChiudi";
            this.btnChiudi.Size = new System.Drawing.Size(106, 23);
            this.btnChiudi.TabIndex = 3;
            this.btnChiudi.Text = "Chiudi";
            this.btnChiudi.UseVisualStyleBackColor = true;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 514);
            this.Controls.Add(this.grpInsediamento);
            this.Controls.Add(this.txtInsediamento);
            this.Controls.Add(this.grpPulsanti);
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "D&D 3.5-Generatore città";
            this.grpInsediamento.ResumeLayout(false);
            this.grpInsediamento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrBambini)).EndInit();
            this.grpPulsanti.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
