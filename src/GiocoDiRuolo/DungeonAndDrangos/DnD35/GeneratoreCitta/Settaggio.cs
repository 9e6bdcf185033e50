/*
 * Keeps the generator's shared settings in one lazily created instance and stores settlements as
 * folders on disk. Inizializza must run before anything reads lstCartelle: it fills that static
 * list with five folders, merges duplicate type files, writes default type files into empty
 * folders, then loads the settlement types and the string table. Insediamenti rebuilds settlements
 * from the saved-towns folder each time it is read, using a main info file plus three subfolders
 * for central powers, districts and NPCs. SalvaCitta writes that same layout and EliminaCitta
 * deletes it. Errors collect in sLog and reach a file only when SalvaErrore is called with no
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Zalmevo.Files;
using Zalmevo.Percorsi;
using Zalmevo.Autori;
using Zalmevo.Variabili;
using Zalmevo.GDR.DeD;
using Zalmevo.GDR.DeD.DeD35;

namespace Zalmevo.GiocoDiRuolo.DungeonAndDrangos.DnD35.GeneratoreCitta
{
    class Settaggio : SettaggioBase
    {
        /// <summary>
        /// Backing field for the instance that Istanza creates on first access.
        /// </summary>
        private static Settaggio iIstanza;
        /// <summary>
        /// Filled by ControlloCartelle in a fixed order; every indexed access in this class depends
        /// on that order.
        /// </summary>
        internal static readonly List<Cartella> lstCartelle = new List<Cartella>();

        /// <summary>
        /// Rebuilt from disk on every read, so each access sees folders saved or deleted since the
        /// last one.
        /// </summary>
        internal Insediamento[] Insediamenti
        {
            get
            {
                List<Insediamento> estrIns = new List<Insediamento>();

                foreach(Cartella crtIns in lstCartelle[0].Figlie)
                    if(crtIns != null)
                    {
                        // getSottoCartelle returns null when any of the three subfolders is
                        // missing; indexing it below then throws, and the catch drops this
                        // settlement.
                        Cartella[] crtInsFolders = getSottoCartelle(crtIns);
                        // getInfoInsediamento returns an empty array when no info file has more
                        // than two lines, so arrStrMain[0] throws and the settlement is skipped by
                        // the catch.
                        string[] arrStrMain = getInfoInsediamento(crtIns);

                        if(arrStrMain == null) return null;

                        try
                        {
                            // First line holds the fields in the order SalvaCitta writes them: 0
                            // name, 1 alignment, 2 attribute, 3 inhabitants code, 4 guard captain,
                            // 5 ID.
                            string[] arrStrFirst = arrStrMain[0].Trim().Split(Etichette.cSlash[2]);
                            // Lines two and three are the settlement type code and the legality
                            // code.
                            Insediamento.Tipo tTipo = Insediamento.Tipo.Carica(arrStrMain[1].Trim());
                            Insediamento.Legalita legLegalita = Insediamento.Legalita.Carica(arrStrMain[2].Trim());
                            Array.Clear(arrStrMain, 0, arrStrMain.Length);

                            Insediamento.NumeroAbitanti nAbit;
                            char ceComma = Etichette.cVirgole[0];
                            // An inhabitants code without the Etichette.cVirgole[0] separator gets
                            // that separator plus "40" appended before parsing, so "1200" is
                            // parsed with the suffix added.
                            string strNum = (arrStrFirst[3] = arrStrFirst[3].Trim());
                            if(!(strNum.Contains(ceComma))) arrStrFirst[3] += ceComma + 40.ToString();
                            // A code that still fails to parse skips only this settlement, not the
                            // whole read.
                            try { nAbit = Insediamento.NumeroAbitanti.Carica(arrStrFirst[3].Trim()); }
                            catch(Exception) { continue; }

                            int iID;
                            // A non-numeric ID field also skips the settlement.
                            if(!int.TryParse(arrStrFirst[5].Trim(), out iID)) continue;

                            string strNam = arrStrFirst[0].Trim();
                            string strAtr = arrStrFirst[2].Trim();
                            Allineamento alAll = new Allineamento(arrStrFirst[1].Trim());

                            // Subfolder slots follow getSottoCartelle: 0 central powers, 1
                            // districts, 2 NPCs.
                            Insediamento iInsediamento = new Insediamento(alAll, nAbit, strNam, tTipo,
                                                                          strAtr,
                                                                          getPoteriInsediamento(crtInsFolders[0]),
                                                                          getQuartieriInsediamento(crtInsFolders[1]),
                                                                          legLegalita,
                                                                          getPNGInsediamento(crtInsFolders[2]), iID);
                            iInsediamento.CapoGuardie = arrStrFirst[4].Trim();
                            Array.Clear(arrStrFirst, 0, arrStrFirst.Length);

                            estrIns.Add(iInsediamento);
                        }
                        catch(Exception) { }
                    }

                return estrIns.ToArray();
            }
        }
        internal readonly frmIncontro frmIncontro = new frmIncontro(null, null);
        /// <summary>
        /// Starts with the built-in types; setTipiCittà replaces the contents during Inizializza.
        /// </summary>
        private readonly List<Insediamento.Tipo> lstTipiInsediamento = Insediamento.Tipo.Tipi.ToList();
        /// <summary>
        /// Returns a copy, so callers cannot change the list. The setter clears the list first, and
        /// a null value leaves it empty; null entries are dropped.
        /// </summary>
        internal Insediamento.Tipo[] vTipiInsediamento
        {
            get { return lstTipiInsediamento.ToArray(); }
            private set
            {
                lstTipiInsediamento.Clear();
                if(value != null)
                    foreach(Insediamento.Tipo T in value)
                        if(T != null)
                            lstTipiInsediamento.Add(T);
            }
        }
        /// <summary>
        /// Starts with every value of the enum.
        /// </summary>
        private readonly List<Insediamento.PotereCentrale.TipoPotereCentrale> lstTipiPotereCentrale =
            Enum.GetValues(typeof(Insediamento.PotereCentrale.TipoPotereCentrale))
            .OfType<Insediamento.PotereCentrale.TipoPotereCentrale>().ToList();
        /// <summary>
        /// Unlike the other type lists, this setter can be used outside the class; assigning null
        /// leaves the list empty.
        /// </summary>
        internal Insediamento.PotereCentrale.TipoPotereCentrale[] vTipiPotereCentrale
        {
            get { return lstTipiPotereCentrale.ToArray(); }
            set
            {
                lstTipiPotereCentrale.Clear();
                if(value != null)
                    foreach(Insediamento.PotereCentrale.TipoPotereCentrale P in value)
                        lstTipiPotereCentrale.Add(P);
            }
        }
        /// <summary>
        /// Starts with the standard district types; SalvaTipiQuartiere writes these out when the
        /// district folder is empty.
        /// </summary>
        private readonly List<Insediamento.Quartiere.Tipo> lstTipiQuartiere = Insediamento.Quartiere.Tipo.TipiStandard.ToList();
        internal Insediamento.Quartiere.Tipo[] vTipiQuartiere
        {
            get { return lstTipiQuartiere.ToArray(); }
            private set
            {
                lstTipiQuartiere.Clear();
                if(value != null)
                    foreach(Insediamento.Quartiere.Tipo Q in value)
                        if(Q != null)
                            lstTipiQuartiere.Add(Q);
            }
        }
        /// <summary>
        /// The files of the translation folder, index 4 of ControlloCartelle.
        /// </summary>
        internal static myFile[] vLingue { get { return lstCartelle[4].Files; } }
        /// <summary>
        /// In-memory error log; SalvaErrore appends to it, and SalvaErrore with no text writes it
        /// to a file.
        /// </summary>
        internal readonly Scriba sLog = new Scriba("");
        /// <summary>
        /// Creates the instance on first access and returns the same one afterwards.
        /// </summary>
        internal static Settaggio Istanza
        {
            get
            {
                if(iIstanza == null) iIstanza = new Settaggio();

                return iIstanza;
            }
        }

        /// <summary>
        /// Order matters: folders and default type files must exist before the types are read from
        /// lstCartelle[2], and the string table is loaded last, in Italian.
        /// </summary>
        internal override void Inizializza()
        {
            Crediti.Inizializza();
            Crediti.Istanza.CreaFile();
            ControlloCartelle();
            // The settlement types offered are the lines of the type files written above.
            setTipiCittà(lstCartelle[2].Files.SelectMany(F => F.ContenutoMultilinea).ToArray());

            new Stringhe(Stringhe.Istanza.sTraduzione).Carica("Italiano");
        }

        /// <summary>
        /// A null array counts as empty, and empty lines are ignored. A line that fails to parse
        /// logs only its message and is skipped. If no line parses, the built-in types are used, so
        /// ["", "bad"] with "bad" failing ends with the defaults.
        /// </summary>
        internal void setTipiCittà(string[] tipi)
        {
            if(tipi == null) tipi = new string[] { };

            List<Insediamento.Tipo> tTipi = new List<Insediamento.Tipo>();
            foreach(string T in tipi)
                if(!string.IsNullOrEmpty(T))
                    try { tTipi.Add(Insediamento.Tipo.Carica(T)); }
                    catch(Exception er)
                    {
                        SalvaErrore(er, false);
                    }

            if(tTipi.Count < 1) tTipi = Insediamento.Tipo.Tipi.ToList();

            vTipiInsediamento = tTipi.ToArray();
        }

        /// <summary>
        /// Matches child folders by name against the central-power, district and NPC names into
        /// slots 0, 1 and 2. The scan stops once all three are filled, and the result is null
        /// unless all three were found.
        /// </summary>
        private static Cartella[] getSottoCartelle(Cartella insediamento)
        {
            if(insediamento != null)
            {
                Cartella[] crtR = new Cartella[3];

                foreach(Cartella crtIns in insediamento.Figlie)
                {
                    if(crtR.Contains(null) == false) break;

                    if(crtIns != null)
                        if(crtIns.Nome == Stringhe.PotereCentrale) crtR[0] = crtIns;
                        else if(crtIns.Nome == Stringhe.Quartiere) crtR[1] = crtIns;
                        else if(crtIns.Nome == Stringhe.PNG) crtR[2] = crtIns;
                        else continue;
                    else continue;
                }

                if(crtR[0] != null && crtR[1] != null && crtR[2] != null) return crtR;
            }

            return null;
        }
        /// <summary>
        /// Returns the lines of the file whose Nome equals the folder's Nome, but only if it has
        /// more than two lines; otherwise it returns an empty array, not null.
        /// </summary>
        private static string[] getInfoInsediamento(Cartella insediamento)
        {
            if(insediamento != null)
                foreach(myFile F in insediamento.Files)
                    if(F != null)
                        if(F.Nome == insediamento.Nome)
                            if(F.ContenutoMultilinea.Length > 2) return F.ContenutoMultilinea;

            return new string[] { };
        }
        /// <summary>
        /// Collects every non-empty line of every file in the NPC folder; a null folder gives an
        /// empty array.
        /// </summary>
        private static string[] getPNGInsediamento(Cartella png)
        {
            List<string> pngR = new List<string>();

            if(png != null)
                foreach(myFile F in png.Files)
                    if(F != null)
                        foreach(string p in F.ContenutoMultilinea)
                            if(!string.IsNullOrEmpty(p)) pngR.Add(p);

            return pngR.ToArray();
        }
        /// <summary>
        /// Each non-empty line is parsed as a central power; lines that throw or give null are
        /// skipped without logging.
        /// </summary>
        private static Insediamento.PotereCentrale[] getPoteriInsediamento(Cartella poteri)
        {
            List<Insediamento.PotereCentrale> potR = new List<Insediamento.PotereCentrale>();

            if(poteri != null)
                foreach(myFile F in poteri.Files)
                    if(F != null)
                        foreach(string P in F.ContenutoMultilinea)
                            if(!string.IsNullOrEmpty(P))
                                try
                                {
                                    Insediamento.PotereCentrale potI = Insediamento.PotereCentrale.Carica(P);
                                    if(potI != null) potR.Add(potI);
                                }
                                catch { }

            return potR.ToArray();
        }
        /// <summary>
        /// Same rule as getPoteriInsediamento, applied to district lines.
        /// </summary>
        private static Insediamento.Quartiere[] getQuartieriInsediamento(Cartella quartieri)
        {
            List<Insediamento.Quartiere> quaR = new List<Insediamento.Quartiere>();

            if(quartieri != null)
                foreach(myFile F in quartieri.Files)
                    if(F != null)
                        foreach(string q in F.ContenutoMultilinea)
                            if(!string.IsNullOrEmpty(q))
                                try
                                {
                                    Insediamento.Quartiere qrI = Insediamento.Quartiere.Carica(q);
                                    if(qrI != null) quaR.Add(qrI);
                                }
                                catch { }

            return quaR.ToArray();
        }

        /// <summary>
        /// Order sets the indexes the rest of the class relies on: 0 saved towns, 1 type root, 2
        /// town types, 3 district types under the type root, 4 translations.
        /// </summary>
        private void ControlloCartelle()
        {
            string strSeparator = Etichette.cSlash[0].ToString();
            // Indexes 0 and 1 sit directly in the application folder.
            string strBasePath = Cartella.Applicazione.Percorso.ToString();

            lstCartelle.Add(Cartella.Crea(strBasePath + Stringhe.Citta + strSeparator, true));
            lstCartelle.Add(Cartella.Crea(strBasePath + Stringhe.eTipo + strSeparator, true));

            // The base switches to the type root so that indexes 2 and 3 are created inside it.
            strBasePath = lstCartelle[1].Percorso.ToString();
            lstCartelle.Add(Cartella.Crea(strBasePath + Stringhe.Citta + strSeparator, true));
            lstCartelle.Add(Cartella.Crea(strBasePath + Stringhe.Quartiere + strSeparator, true));
            // The translation folder goes back to the application folder as its base.
            lstCartelle.Add(Cartella.Crea(Cartella.Applicazione.Percorso.ToString() + Stringhe.Istanza.sTraduzione + strSeparator, true));

            // Runs only after all five folders exist, since it indexes lstCartelle[2] and [3].
            ControllaFiles();
        }
        /// <summary>
        /// Town types are merged into one file, while district types keep one file per type. A
        /// folder still empty afterwards gets the defaults.
        /// </summary>
        private void ControllaFiles()
        {
            ControlloDoppi(lstCartelle[2], myFile.getNomeLogico(Stringhe.eTipo, Stringhe.sTxt));
            ControlloDoppi(lstCartelle[3], Stringhe.sTxt, true);

            // During Inizializza this writes the built-in types, because setTipiCittà has not yet
            // run.
            if(lstCartelle[2].NumeroFiles < 1) SalvaTipiCitta();
            if(lstCartelle[3].NumeroFiles < 1) SalvaTipiQuartiere();
        }
        /// <summary>
        /// Acts only when the folder holds more than one file. Files are read from last to first.
        /// In single-file mode, non-empty lines are deduplicated across all files into one list. In
        /// multifile mode they are deduplicated per file, because the list is cleared after each
        /// file. Every original file is deleted before the merged contents are written back.
        /// </summary>
        private void ControlloDoppi(Cartella cartella, string nome, bool multifile = false)
        {
            if(cartella != null)
            {
                int iFileCount = cartella.NumeroFiles;

                if(iFileCount > 1)
                {
                    // An empty name falls back to Stringhe.sTxt in multifile mode, or else to the
                    // first file's NomeLogico.
                    if(string.IsNullOrEmpty(nome)) nome = multifile ? Stringhe.sTxt : cartella.Files[0].NomeLogico;

                    List<string> lstStrRighe = new List<string>();
                    List<string[]> lstStrRigheMulti = new List<string[]>();
                    myFile[] arrFile = cartella.Files;

                    for(int i = iFileCount - 1; i > -1; i--)
                        if(arrFile[i] != null)
                        {
                            foreach(string P in arrFile[i].ContenutoMultilinea)
                                if(!string.IsNullOrEmpty(P))
                                    if(!(lstStrRighe.Contains(P))) lstStrRighe.Add(P);

                            if(multifile)
                            {
                                lstStrRigheMulti.Add(lstStrRighe.ToArray());
                                lstStrRighe.Clear();
                            }
                        }

                    foreach(myFile F in arrFile) if(F != null) F.Cancella();

                    if(multifile)
                    {
                        char ceDot = Etichette.cPunti[0];
                        // Keeps only the text after the first Etichette.cPunti[0], so a name "a.b"
                        // becomes "b".
                        if(nome.Contains(ceDot)) nome = nome.Split(ceDot)[1];
                        iFileCount = lstStrRigheMulti.Count;

                        for(int i = 0; i < iFileCount; i++)
                            try
                            {
                                // Each group is named after the first field of its first line,
                                // split on Etichette.cSlash[2]; a group with no lines throws here
                                // and is logged.
                                myFile.Crea(cartella.Percorso.ToString() +
                                            myFile.getNomeLogico(lstStrRigheMulti[i][0].Split(Etichette.cSlash[2])[0], nome),
                                            lstStrRigheMulti[i], false);
                            }
                            catch(FileAlreadyExistException) { }
                            catch(Exception e)
                            {
                                SalvaErrore(e);
                            }
                    }
                    else
                        try { myFile.Crea(cartella.Percorso.ToString() + nome, lstStrRighe.ToArray(), false); }
                        catch(Exception e)
                        {
                            SalvaErrore(e);
                        }
                }
            }
        }
        /// <summary>
        /// Deletes only a settlement found by Contains in a fresh read of Insediamenti; its folder
        /// is the saved-towns path plus its name.
        /// </summary>
        internal void EliminaCitta(Insediamento insediamento)
        {
            if(insediamento != null)
                if(Insediamenti.ToList().Contains(insediamento))
                {
                    Cartella crt;
                    if(Cartella.Esistente(lstCartelle[0].Percorso.ToString() + insediamento.Nome +
                                          lstCartelle[0].Percorso.Separatore.ToString(), out crt))
                        crt.Cancella();
                }
        }
        internal void SalvaCitta(Insediamento insediamento)
        {
            string strIns = insediamento.Nome;
            // A settlement named exactly like its type gets the saved-folder count plus one
            // appended; with 3 saved folders, type name "X" becomes "X4".
            if(strIns == insediamento.TipoInsediamento.Nome) strIns += (lstCartelle[0].NumeroCartelle + 1).ToString();

            Cartella crtAttuale = Cartella.Crea(new Percorso(lstCartelle[0].Percorso.ToString() + strIns +
                                                             lstCartelle[0].Percorso.Separatore), true);

            // Subfolder names match those getSottoCartelle looks for, so Insediamenti can read the
            // settlement back.
            Cartella crtPoteri = Cartella.Crea(crtAttuale.Percorso.ToString() + Stringhe.PotereCentrale +
                                               crtAttuale.Percorso.Separatore, true);
            Cartella crtQuartieri = Cartella.Crea(crtAttuale.Percorso.ToString() + Stringhe.Quartiere + crtAttuale.Percorso.Separatore, true);
            Cartella crtPNG = Cartella.Crea(crtAttuale.Percorso.ToString() + Stringhe.PNG + crtAttuale.Percorso.Separatore, true);

            string strCol = Etichette.cSlash[2].ToString();
            StringBuilder strbMain = new StringBuilder();

            // Field order and the Etichette.cSlash[2] separator must match the parsing in
            // Insediamenti.
            strbMain.AppendLine(strIns + strCol + insediamento.Allineamento.ToString() + strCol + insediamento.Attributo + strCol +
                                insediamento.Abitanti.Codice + strCol + insediamento.CapoGuardie + strCol +
                                insediamento.IDPoterePrimario.ToString());
            strbMain.AppendLine(insediamento.TipoInsediamento.Codice);
            strbMain.Append(insediamento.modLegalita.Codice);
            myFile.Crea(crtAttuale.Percorso.ToString() + myFile.getNomeLogico(strIns, Stringhe.sTxt), strbMain.ToString(), false);

            strbMain.Clear();
            int iN = 0;
            foreach(Insediamento.Quartiere Q in insediamento.Quartieri)
                if(Q != null)
                {
                    // Puts a line break before every entry except the first, so the file has no
                    // trailing newline.
                    if(iN++ > 0) strbMain.AppendLine();
                    strbMain.Append(Q.Codice);
                }

            myFile.Crea(crtQuartieri.Percorso.ToString() + myFile.getNomeLogico(Stringhe.Quartiere, Stringhe.sTxt), strbMain.ToString(), false);
            strbMain.Clear();

            iN = 0;
            foreach(Insediamento.PotereCentrale PC in insediamento.PoteriCentrali)
                if(PC != null)
                {
                    if(iN++ > 0) strbMain.AppendLine();
                    strbMain.Append(PC.Codice);
                }

            myFile.Crea(crtPoteri.Percorso.ToString() + myFile.getNomeLogico(Stringhe.PotereCentrale, Stringhe.sTxt), strbMain.ToString(), false);
            strbMain.Clear();

            iN = 0;
            foreach(string PG in insediamento.PNG)
                if(!string.IsNullOrEmpty(PG))
                {
                    if(iN++ > 0) strbMain.AppendLine();
                    strbMain.Append(PG);
                }

            myFile.Crea(crtPNG.Percorso.ToString() + myFile.getNomeLogico(Stringhe.PNG, Stringhe.sTxt), strbMain.ToString(), false);
        }
        /// <summary>
        /// Writes the current settlement type codes one per line, skipping nulls, into the single
        /// town-type file.
        /// </summary>
        void SalvaTipiCitta()
        {
            StringBuilder strbT = new StringBuilder();
            int iN = 0;
            foreach(Insediamento.Tipo T in vTipiInsediamento)
                if(T != null)
                {
                    if(iN++ > 0) strbT.AppendLine();
                    strbT.Append(T.Codice);
                }

            myFile.Crea(lstCartelle[2].Percorso?.ToString() + myFile.getNomeLogico(Stringhe.eTipo, Stringhe.sTxt), strbT.ToString(), false);
        }
        /// <summary>
        /// Writes one file per district type, named after the type and holding its code; a failed
        /// write is logged and the loop continues.
        /// </summary>
        void SalvaTipiQuartiere()
        {
            foreach(Insediamento.Quartiere.Tipo TQ in vTipiQuartiere)
                if(TQ != null)
                {
                    try
                    {
                        myFile.Crea(lstCartelle[3].Percorso?.ToString() + myFile.getNomeLogico(TQ.Nome, Stringhe.sTxt), TQ.Codice, false);
                    }
                    catch(Exception e)
                    {
                        SalvaErrore(e);
                    }
                }
        }

        internal void SalvaErrore(string errore = "", bool orario = true, Orario ora = null)
        {
            // With no text, the whole accumulated log is written to the error file in the
            // application folder.
            if(string.IsNullOrEmpty(errore)) myFile.Crea(Cartella.Applicazione.Percorso.ToString() +
                                                         myFile.getNomeLogico(Stringhe.Errore, Stringhe.sTxt), sLog.ToString(), false);
            else
            {
                StringBuilder strbErr = new StringBuilder();
                // When a timestamp is wanted, it uses the current time if none is given and is
                // followed by Etichette.cTrattini[0].
                if(orario)
                {
                    if(ora == null) ora = Orario.Now;
                    strbErr.Append(ora.ToString("", null) + Etichette.cTrattini[0].ToString());
                }
                strbErr.Append(errore);
                sLog.Aggiungi(strbErr.ToString(), true);
            }
        }
        /// <summary>
        /// A null exception is ignored. completo picks the full ToString text, including the stack
        /// trace, or just the message; the entry is always timestamped.
        /// </summary>
        internal void SalvaErrore(Exception errore, bool completo = true, Orario ora = null)
        {
            if(errore != null) SalvaErrore(completo ? errore.ToString() : errore.Message, true, ora);
        }
    }
}
