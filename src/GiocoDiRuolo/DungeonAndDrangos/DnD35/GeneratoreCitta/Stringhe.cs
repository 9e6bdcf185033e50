/*
 * Holds the city generator's interface text as translatable properties with Italian defaults,
 * shares one instance through Istanza, and offers small helpers that build phrases from those
 * texts. Salva flattens every translatable value into 64 entries, one per line, in a fixed order.
 * It joins the forms of each multi-form array with the separator character from Etichette.cSlash
 * and passes the text to the inherited two-argument Salva under a language name. Carica reads that
 * language's entries from Traduzioni back in the same order. When an entry or a form is short, it
 * writes the current values again and restarts the load, so the entry order in Salva and Carica
 * must stay identical.
 */
using System.Text;

namespace Zalmevo.GiocoDiRuolo.DungeonAndDrangos.DnD35.GeneratoreCitta
{
	/// <summary>
	/// Derives from TraduzioniBase, which provides the Traduzioni lookup by language name and the
	/// Salva(string, string) overload used below. This class overrides the one-argument Salva and
	/// Carica to map its own properties onto that storage.
	/// </summary>
	internal class Stringhe
		: TraduzioniBase
	{
		#region Variabili d'istanza

		/// <summary>
		/// Each single text is an auto-property with a private setter, and inside this class only
		/// Carica assigns to them. The initializer is the Italian default, which stays in force
		/// until a load replaces it and is what Salva writes for a language that has no entries
		/// yet. C# runs these initializers before the base(testo) call, so the defaults are already
		/// set while TraduzioniBase's constructor runs.
		/// </summary>
		internal string sAbitanti { get; private set; } = "Abitanti";
		internal string sAdulti { get; private set; } = "Adulti";
		internal string sAggiornato { get; private set; } = "Aggiornato";
		internal string sAllineamento { get; private set; } = "Allineamento";
		internal string sAltro { get; private set; } = "Altro";
		internal string sAnnulla { get; private set; } = "Annulla";
		internal string sAttributo { get; private set; } = "Attributo";
		internal string sBambini { get; private set; } = "% di bambini";
		internal string sBuono { get; private set; } = "Buono";
		internal string sCaotico { get; private set; } = "Caotico";
		internal string sCaricaCitta { get; private set; } = "Seleziona la città da caricare";
		internal string sCapoGuardie { get; private set; } = "Capo delle guardie";
		internal string sCercaAzione { get; private set; } = "In cerca d'azione?";
		internal string sChiudi { get; private set; } = "Chiudi";
		internal string sChiusura { get; private set; } = "Chiusura";
		internal string sCitta { get; private set; } = "Città";
		internal string sCodicePenale { get; private set; } = "Codice penale";
		internal string sColpiStato { get; private set; } = "Colpi di stato";
		internal string sComeAllineamentoComunità { get; private set; } = "come allineamento della comunità";
		internal string sConsolePulita { get; private set; } = "Console pulita";
		internal string sCorruzione { get; private set; } = "Corruzione";
		/// <summary>
		/// sDi is not among the entries Salva writes or Carica reads, so it keeps this default
		/// whatever language is loaded. The same holds for sImporta and for the sQuartiere array.
		/// </summary>
		internal string sDi { get; private set; } = "Di";
		internal string sDiscriminazione { get; private set; } = "Discriminazione";
		internal string sErrore { get; private set; } = "Errore";
		internal string sEtichette { get; private set; } = "Etichette";
		/// <summary>
		/// Unlike the other defaults, this one is read from the first element of Etichette.sFile
		/// each time an instance is constructed, so it starts from whatever that collection holds
		/// at that moment. Carica later overwrites it from entry 30.
		/// </summary>
		internal string sFile { get; private set; } = Etichette.sFile[0];
		internal string sForm { get; private set; } = "Form";
		/// <summary>
		/// Private, so callers get it only inside the phrase built by Gestione, where it is the
		/// first word. It is stored as entry 32 of the saved layout.
		/// </summary>
		private string sGestione { get; set; } = "Gestione";
		internal string sGenerato { get; private set; } = "generato";
		/// <summary>
		/// Entry 0 of the saved layout. Carica assigns nothing at all unless the language has at
		/// least this one entry.
		/// </summary>
		internal string sGeneratoreCitta { get; private set; } = "D&D 3.5-Generatore città";
		internal string sImporta { get; private set; } = "Importa";
		internal string sImposizioneLegge { get; private set; } = "Imposizione legge";
		internal string sIncontro { get; private set; } = "Incontro";
		internal string sIncontroCasuale { get; private set; } = "Incontro casuale";
		internal string sIncontriCasualiCittadini { get; private set; } = "Incontri casuali cittadini";
		internal string sInsediamento { get; private set; } = "Insediamento";
		internal string sLegale { get; private set; } = "Legale";
		internal string sLegalita { get; private set; } = "Legalità";
		internal string sLivelloMedio { get; private set; } = "Livello medio party";
		internal string sModifica { get; private set; } = "Modifica";
		internal string sMalvagio { get; private set; } = "Malvagio";
		internal string sNessunInsediamento { get; private set; } = "Nessun insediamento";
		internal string sNeutrale { get; private set; } = "Neutrale";
		internal string sNome { get; private set; } = "Nome";
		internal string sNumero { get; private set; } = "Numero";
		internal string sNumeroAbitanti { get; private set; } = "Numero di abitanti";
		internal string sPNG { get; private set; } = "PNG";
		internal string sParticolarmenteFamosi { get; private set; } = "Particolarmente famosi?";
		internal string sProsperita { get; private set; } = "Prosperità";
		internal string sPulisci { get; private set; } = "Pulisci";
		internal string sPulsantiGestione { get; private set; } = "Pulsanti di gestione";
		internal string sReset { get; private set; } = "Reset";
		internal string sSeleziona { get; private set; } = "Seleziona";
		/// <summary>
		/// Private, so it reaches callers only through Selezionato, which returns it alone or
		/// lowercased after a subject. It is stored as entry 52.
		/// </summary>
		private string sSelezionato { get; set; } = "Selezionato";
		internal string sSicuroChiudere { get; private set; } = "Sicuro di voler chiudere l'applicazione";
		internal string sTipo { get; private set; } = "Tipo";
		internal string sTira { get; private set; } = "Tira";
		internal string sTraduzione { get; private set; } = "Traduzione";
		
		#endregion

		#region Propietà d'istanza

		/// <summary>
		/// Returns the shared instance, creating one with an empty text only when none exists yet.
		/// The constructor itself stores every new Stringhe in iIstanza, so constructing another
		/// instance later changes what this getter returns. The assignment inside the getter stores
		/// the same object the constructor has just stored.
		/// </summary>
		internal static Stringhe Istanza
		{
			get
			{
				if (Stringhe.iIstanza == null)
				{
					// Runs only on a first access before any instance was built; the empty string
					// reaches TraduzioniBase as testo.
					Stringhe.iIstanza = new Stringhe(string.Empty);
				}

				return Stringhe.iIstanza;
			}
		}

		#endregion

		#region Costanti di classe

		/// <summary>
		/// Fixed texts that Salva and Carica do not touch: Citta, for instance, stays "Città" under
		/// every language, whereas the sCitta property is replaced by Carica. As const values they
		/// are compiled into any code that reads them, so changing them requires rebuilding those
		/// callers.
		/// </summary>
		internal const string
			Citta = "Città",
			eTipo = "Tipo",
			Errore = "Errore",
			FatalError = "Fatal error",
			NumeroAbitanti = "Numero di abitanti",
			PotereCentrale = "Potere centrale",
			PNG = "PNG",
			Quartiere = "Quartiere",
			sTxt = "txt",
			Traduzione = "Traduzione";

		#endregion

		#region Variabili di classe

		/// <summary>
		/// Backing store for Istanza, written by both the constructor and the getter; it is null
		/// only until the first instance is built.
		/// </summary>
		private static Stringhe iIstanza;
		/// <summary>
		/// Despite its region this is an instance property, not a static one. It is the prefix Tipo
		/// places before its argument and is stored as entry 11, the last of the first group Salva
		/// appends.
		/// </summary>
		private string sTipoDi
		{
			get;
			set;
		} = "Tipo di";

		#endregion

		#region Costanti d'istanza

		/// <summary>
		/// Multi-form texts. Salva writes each array as a single entry with its forms joined by the
		/// separator, and Carica replaces the elements in place rather than assigning new arrays.
		/// Here index 0 is the enabled form and index 1 the disabled form, which is the order
		/// Gestione relies on when it picks one by its bool argument.
		/// </summary>
		internal string[] sAbilitata { get; private set; } = new string[] { "abilitata", "disabilitata" };

		internal string[] sAggiungi { get; private set; } = new string[] { "Aggiungi", "Aggiunto" };

		internal string[] sCarica { get; private set; } = new string[] { "Carica", "Caricato" };

		internal string[] sControllo { get; private set; } = new string[] { "Controllo", "Controllati" };

		internal string[] sPotereCentrale { get; private set; } = new string[] { "Potere centrale", "Poteri centrali" };

		internal string[] sQuartiere { get; private set; } = new string[] { "Quartiere", "Quartieri" };

		/// <summary>
		/// Unlike sAggiungi and sCarica, index 0 here is the participle and index 1 the imperative.
		/// Rimosso returns index 1 alone for an empty argument and appends lowercased index 0
		/// otherwise, so swapping the two would change both results.
		/// </summary>
		internal string[] sRimosso { get; private set; } = new string[] { "Rimosso", "Rimuovi" };

		/// <summary>
		/// Three forms saved as one entry; Carica checks for each of the three parts in turn and
		/// restarts the load if the third is absent.
		/// </summary>
		internal string[] sSalva { get; private set; } = new string[] { "Salva", "Salvataggio", "Salvato" };

		/// <summary>
		/// Five forms saved as one entry, the longest of the layout; a translation must supply all
		/// five parts or Carica saves and restarts.
		/// </summary>
		internal string[] sSetta { get; private set; } = new string[] { "Setta", "Settaggio", "Settata", "Settate", "Settato" };

		#endregion

		#region Costruttori

		/// <summary>
		/// Passes testo to TraduzioniBase and makes the new object the one Istanza returns,
		/// replacing any earlier instance; Istanza passes an empty string when it creates the first
		/// one.
		/// </summary>
		internal Stringhe(string testo)
			: base(testo)
		{
			Stringhe.iIstanza = this;
		} 

		#endregion

		#region Metodi d'istanza

		/// <summary>
		/// Builds the phrase from sGestione and a space, then tipo plus a space when tipo has text,
		/// then the enabled or disabled form lowercased with the current culture. With the
		/// defaults, Gestione("Quartiere", true) gives "Gestione Quartiere abilitata" and
		/// Gestione(null, false) gives "Gestione disabilitata".
		/// </summary>
		internal string Gestione(string tipo, bool abilita)
		{
			StringBuilder sb = new StringBuilder(this.sGestione + " ");
			// Null and empty tipo are handled alike and skipped, so no doubled space appears; a
			// tipo made only of spaces is kept and adds its own spaces to the result.
			if (!string.IsNullOrEmpty(tipo))
			{
				sb.Append(tipo + " ");
			}

			return sb.Append((abilita ? this.sAbilitata[0] : this.sAbilitata[1]).ToLower()).ToString();
		}

		/// <summary>
		/// With a null or empty subject, returns the imperative sRimosso[1] as stored, "Rimuovi" by
		/// default. Otherwise it appends the lowercased participle, so Rimosso("PNG") gives "PNG
		/// rimosso".
		/// </summary>
		internal string Rimosso(string cosa)
		{
			if (string.IsNullOrEmpty(cosa))
			{
				return this.sRimosso[1];
			}

			return cosa + " " + this.sRimosso[0].ToLower();
		}

		/// <summary>
		/// Same pattern as Rimosso. A null or empty subject returns sSelezionato with its stored
		/// capitalisation; otherwise the subject is followed by a space and the lowercased text, so
		/// Selezionato("Quartiere") gives "Quartiere selezionato".
		/// </summary>
		internal string Selezionato(string cosa)
		{
			if (string.IsNullOrEmpty(cosa))
			{
				return this.sSelezionato;
			}

			return cosa + " " + this.sSelezionato.ToLower();
		}

		/// <summary>
		/// A null or empty subject gives an empty string rather than a bare prefix. Otherwise
		/// sTipoDi is placed before it, so Tipo("Quartiere") gives "Tipo di Quartiere" with the
		/// defaults.
		/// </summary>
		internal string Tipo(string cosa)
		{
			if (string.IsNullOrEmpty(cosa))
			{
				return string.Empty;
			}

			return this.sTipoDi + " " + cosa;
		}

		/// <summary>
		/// Builds 64 lines, one AppendLine per entry, in exactly the order Carica reads them back,
		/// and passes the text with the language name to the inherited two-argument Salva. The
		/// values written are the ones currently in memory, so after a partial load they mix the
		/// translations already read with values not yet replaced.
		/// </summary>
		public override void Salva(string lingua = "Italiano")
		{
			// A null or empty language name returns at once and nothing is written; without an
			// argument the name is "Italiano".
			if (!string.IsNullOrEmpty(lingua))
			{
				// Separator between the forms of one multi-form entry. Carica splits on
				// Etichette.cSlash[2], the same character, so both methods must keep using the
				// same index.
				string sSlash = Etichette.cSlash[2].ToString();

				StringBuilder sbStringhe = new StringBuilder();

				// Entries 0 to 11, ending with sTipoDi; they pair with the first twelve reads in
				// Carica.
				sbStringhe.AppendLine(sGeneratoreCitta);
				sbStringhe.AppendLine(sCapoGuardie);
				sbStringhe.AppendLine(sComeAllineamentoComunità);
				sbStringhe.AppendLine(sCodicePenale);
				sbStringhe.AppendLine(sConsolePulita);
				sbStringhe.AppendLine(sImposizioneLegge);
				sbStringhe.AppendLine(sInsediamento);
				sbStringhe.AppendLine(sNessunInsediamento);
				sbStringhe.AppendLine(sNumeroAbitanti);
				sbStringhe.AppendLine(sPulsantiGestione);
				sbStringhe.AppendLine(sSicuroChiudere);
				sbStringhe.AppendLine(sTipoDi);

				// Entries 12 to 17, from sCaricaCitta to sAttributo.
				sbStringhe.AppendLine(sCaricaCitta);
				sbStringhe.AppendLine(sAbitanti);
				sbStringhe.AppendLine(sAggiornato);
				sbStringhe.AppendLine(sAllineamento);
				sbStringhe.AppendLine(sAltro);
				sbStringhe.AppendLine(sAttributo);
				// Entries 18 to 22: the five alignment words share one statement but each still
				// gets its own line, in the order Carica expects.
				sbStringhe.AppendLine(sBuono).AppendLine(sCaotico).AppendLine(sLegale).AppendLine(sMalvagio).AppendLine(sNeutrale);
				// Entries 23 to 40, from sChiudi to sReset, each a single text.
				sbStringhe.AppendLine(sChiudi);
				sbStringhe.AppendLine(sChiusura);
				sbStringhe.AppendLine(sCitta);
				sbStringhe.AppendLine(sCorruzione);
				sbStringhe.AppendLine(sDiscriminazione);
				sbStringhe.AppendLine(sErrore);
				sbStringhe.AppendLine(sEtichette);
				sbStringhe.AppendLine(sFile);
				sbStringhe.AppendLine(sForm);
				sbStringhe.AppendLine(sGestione);
				sbStringhe.AppendLine(sGenerato);
				sbStringhe.AppendLine(sLegalita);
				sbStringhe.AppendLine(sModifica);
				sbStringhe.AppendLine(sNome);
				sbStringhe.AppendLine(sPNG);
				sbStringhe.AppendLine(sProsperita);
				sbStringhe.AppendLine(sPulisci);
				sbStringhe.AppendLine(sReset);
				// Entry 41 holds both forms of sRimosso in array order, participle first; Carica
				// needs two parts after splitting this line.
				sbStringhe.AppendLine(this.sRimosso[0] + sSlash + this.sRimosso[1]);
				// Entries 42 to 44, single texts between the two runs of multi-form entries.
				sbStringhe.AppendLine(sTipo);
				sbStringhe.AppendLine(sTira);
				sbStringhe.AppendLine(sTraduzione);
				// Entries 45 to 51 are the multi-form arrays. The number of parts joined here (two
				// each, three for sSalva, five for sSetta) is the number Carica requires after
				// splitting the matching entry.
				sbStringhe.AppendLine(this.sAbilitata[0] + sSlash + this.sAbilitata[1]);
				sbStringhe.AppendLine(this.sAggiungi[0] + sSlash + this.sAggiungi[1]);
				sbStringhe.AppendLine(this.sCarica[0] + sSlash + this.sCarica[1]);
				sbStringhe.AppendLine(this.sControllo[0] + sSlash + this.sControllo[1]);
				sbStringhe.AppendLine(this.sPotereCentrale[0] + sSlash + this.sPotereCentrale[1]);
				sbStringhe.AppendLine(this.sSalva[0] + sSlash + this.sSalva[1] + sSlash + this.sSalva[2]);
				sbStringhe.AppendLine(this.sSetta[0] + sSlash + this.sSetta[1] + sSlash + this.sSetta[2] + sSlash + this.sSetta[3] + sSlash + this.sSetta[4]);
				// Entries 52 and 53; sSelezionato is the private text behind Selezionato.
				sbStringhe.AppendLine(sSelezionato).AppendLine(sSeleziona);
				// Entries 54 to 63, ending with sParticolarmenteFamosi, the last entry Carica
				// reads.
				sbStringhe.AppendLine(sAnnulla);
				sbStringhe.AppendLine(sNumero);
				sbStringhe.AppendLine(sAdulti);
				sbStringhe.AppendLine(sBambini);
				sbStringhe.AppendLine(sIncontro);
				sbStringhe.AppendLine(sCercaAzione);
				sbStringhe.AppendLine(sLivelloMedio);
				sbStringhe.AppendLine(sIncontroCasuale);
				sbStringhe.AppendLine(sIncontriCasualiCittadini);
				sbStringhe.AppendLine(sParticolarmenteFamosi);
				
				// AppendLine ends every entry with Environment.NewLine, so the text passed on also
				// ends with a line break after entry 63.
				Salva(sbStringhe.ToString(), lingua);
			}
		}

		/// <summary>
		/// Loads one language's entries into the properties in Salva's order. A null or empty name
		/// does nothing, and a name not yet in Traduzioni makes it save the current values under
		/// that name and call itself again. Each step reads one entry and checks that another
		/// exists before the next read. At the first shortfall it saves the current state and
		/// restarts. Because that call sits in an if whose else holds every further read, the outer
		/// call does nothing more once the inner one returns.
		/// </summary>
		public override void Carica(string lingua = "Italiano")
		{
			if (!string.IsNullOrEmpty(lingua))
			{
				// The language must already be a key of Traduzioni. If it is not, the current
				// values, which are the Italian defaults on a fresh instance, are written under
				// that name before the retry.
				if (!this.Traduzioni.ContainsKey(lingua))
				{
					Salva(lingua);
					Carica(lingua); // di nuovo che adesso l'ha salvato
				}
				else
				{
					// The same separator Salva used to join the forms of a multi-form entry.
					char cSlash = Etichette.cSlash[2];

					// Entries for this language, read in Salva's 64-line order: index is the next
					// entry to read and length bounds every read.
					string[] sStringhe = this.Traduzioni[lingua];

					int index = 0,
						length = sStringhe.Length;

					// With an empty array nothing is assigned, and the whole current state is
					// saved under this language before the load restarts.
					if (!(index < length))
					{
						Salva(lingua);
						Carica(lingua); // di nuovo che adesso l'ha salvato
					}
					else
					{
						// Entry 0. For example, with 12 entries, indices 0 to 11 fill
						// sGeneratoreCitta through sTipoDi. Index then equals length (12), so
						// Salva writes those 12 translated lines plus the 52 values still in
						// memory, and Carica runs again.
						sGeneratoreCitta = sStringhe[index++];
						// Each bound check guards the read that follows it, not the one just done;
						// only the final entry has no check after it.
						if (!(index < length))
						{
							Salva(lingua);
							Carica(lingua); // di nuovo che adesso l'ha salvato
						}
						else
						{
							sCapoGuardie = sStringhe[index++];
							if (!(index < length))
							{
								Salva(lingua);
								Carica(lingua); // di nuovo che adesso l'ha salvato
							}
							else
							{
								sComeAllineamentoComunità = sStringhe[index++];
								if (!(index < length))
								{
									Salva(lingua);
									Carica(lingua); // di nuovo che adesso l'ha salvato
								}
								else
								{
									sCodicePenale = sStringhe[index++];
									if (!(index < length))
									{
										Salva(lingua);
										Carica(lingua); // di nuovo che adesso l'ha salvato
									}
									else
									{
										sConsolePulita = sStringhe[index++];
										if (!(index < length))
										{
											Salva(lingua);
											Carica(lingua); // di nuovo che adesso l'ha salvato
										}
										else
										{
											sImposizioneLegge = sStringhe[index++];
											if (!(index < length))
											{
												Salva(lingua);
												Carica(lingua); // di nuovo che adesso l'ha salvato
											}
											else
											{
												sInsediamento = sStringhe[index++];
												if (!(index < length))
												{
													Salva(lingua);
													Carica(lingua); // di nuovo che adesso l'ha salvato
												}
												else
												{
													sNessunInsediamento = sStringhe[index++];
													if (!(index < length))
													{
														Salva(lingua);
														Carica(lingua); // di nuovo che adesso l'ha salvato
													}
													else
													{
														sNumeroAbitanti = sStringhe[index++];
														if (!(index < length))
														{
															Salva(lingua);
															Carica(lingua); // di nuovo che adesso l'ha salvato
														}
														else
														{
															sPulsantiGestione = sStringhe[index++];
															if (!(index < length))
															{
																Salva(lingua);
																Carica(lingua); // di nuovo che adesso l'ha salvato
															}
															else
															{
																sSicuroChiudere = sStringhe[index++];
																if (!(index < length))
																{
																	Salva(lingua);
																	Carica(lingua); // di nuovo che adesso l'ha salvato
																}
																else
																{
																	// Entry 11, the private prefix used by Tipo.
																	sTipoDi = sStringhe[index++];
																	if (!(index < length))
																	{
																		Salva(lingua);
																		Carica(lingua); // di nuovo che adesso l'ha salvato
																	}
																	else
																	{
																		// Entry 12, first of the group Salva appends after
																		// sTipoDi.
																		sCaricaCitta = sStringhe[index++];
																		if (!(index < length))
																		{
																			Salva(lingua);
																			Carica(lingua); // di nuovo che adesso l'ha salvato
																		}
																		else
																		{
																			sAbitanti = sStringhe[index++];
																			if (!(index < length))
																			{
																				Salva(lingua);
																				Carica(lingua); // di nuovo che adesso l'ha salvato
																			}
																			else
																			{
																				sAggiornato = sStringhe[index++];
																				if (!(index < length))
																				{
																					Salva(lingua);
																					Carica(lingua); // di nuovo che adesso l'ha salvato
																				}
																				else
																				{
																					sAllineamento = sStringhe[index++];
																					if (!(index < length))
																					{
																						Salva(lingua);
																						Carica(lingua);
																					}
																					else
																					{
																						sAltro = sStringhe[index++];
																						if (!(index < length))
																						{
																							Salva(lingua);
																							Carica(lingua);
																						}
																						else
																						{
																							sAttributo = sStringhe[index++];
																							if (!(index < length))
																							{
																								Salva(lingua);
																								Carica(lingua);
																							}
																							else
																							{
																								// Entries 18 to 22 fill the alignment words in the
																								// order Buono, Caotico, Legale, Malvagio, Neutrale,
																								// the order of the chained AppendLine calls in
																								// Salva.
																								sBuono = sStringhe[index++];
																								if (!(index < length))
																								{
																									Salva(lingua);
																									Carica(lingua);
																								}
																								else
																								{
																									sCaotico = sStringhe[index++];
																									if (!(index < length))
																									{
																										Salva(lingua);
																										Carica(lingua);
																									}
																									else
																									{
																										sLegale = sStringhe[index++];
																										if (!(index < length))
																										{
																											Salva(lingua);
																											Carica(lingua);
																										}
																										else
																										{
																											sMalvagio = sStringhe[index++];
																											if (!(index < length))
																											{
																												Salva(lingua);
																												Carica(lingua);
																											}
																											else
																											{
																												sNeutrale = sStringhe[index++];
																												if (!(index < length))
																												{
																													Salva(lingua);
																													Carica(lingua);
																												}
																												else
																												{
																													sChiudi = sStringhe[index++];
																													if (!(index < length))
																													{
																														Salva(lingua);
																														Carica(lingua);
																													}
																													else
																													{
																														sChiusura = sStringhe[index++];
																														if (!(index < length))
																														{
																															Salva(lingua);
																															Carica(lingua);
																														}
																														else
																														{
																															sCitta = sStringhe[index++];
																															if (!(index < length))
																															{
																																Salva(lingua);
																																Carica(lingua);
																															}
																															else
																															{
																																sCorruzione = sStringhe[index++];
																																if (!(index < length))
																																{
																																	Salva(lingua);
																																	Carica(lingua);
																																}
																																else
																																{
																																	sDiscriminazione = sStringhe[index++];
																																	if (!(index < length))
																																	{
																																		Salva(lingua);
																																		Carica(lingua);
																																	}
																																	else
																																	{
																																		sErrore = sStringhe[index++];
																																		if (!(index < length))
																																		{
																																			Salva(lingua);
																																			Carica(lingua);
																																		}
																																		else
																																		{
																																			sEtichette = sStringhe[index++];
																																			if (!(index < length))
																																			{
																																				Salva(lingua);
																																				Carica(lingua);
																																			}
																																			else
																																			{
																																				// Entry 30 replaces the default taken from
																																				// Etichette.sFile at construction.
																																				sFile = sStringhe[index++];
																																				if (!(index < length))
																																				{
																																					Salva(lingua);
																																					Carica(lingua);
																																				}
																																				else
																																				{
																																					sForm = sStringhe[index++];
																																					if (!(index < length))
																																					{
																																						Salva(lingua);
																																						Carica(lingua);
																																					}
																																					else
																																					{
																																						// Entry 32, the private prefix used by Gestione.
																																						sGestione = sStringhe[index++];
																																						if (!(index < length))
																																						{
																																							Salva(lingua);
																																							Carica(lingua);
																																						}
																																						else
																																						{
																																							sGenerato = sStringhe[index++];
																																							if (!(index < length))
																																							{
																																								Salva(lingua);
																																								Carica(lingua);
																																							}
																																							else
																																							{
																																								sLegalita = sStringhe[index++];
																																								if (!(index < length))
																																								{
																																									Salva(lingua);
																																									Carica(lingua);
																																								}
																																								else
																																								{
																																									sModifica = sStringhe[index++];
																																									if (!(index < length))
																																									{
																																										Salva(lingua);
																																										Carica(lingua);
																																									}
																																									else
																																									{
																																										sNome = sStringhe[index++];
																																										if (!(index < length))
																																										{
																																											Salva(lingua);
																																											Carica(lingua);
																																										}
																																										else
																																										{
																																											sPNG = sStringhe[index++];
																																											if (!(index < length))
																																											{
																																												Salva(lingua);
																																												Carica(lingua);
																																											}
																																											else
																																											{
																																												sProsperita = sStringhe[index++];
																																												if (!(index < length))
																																												{
																																													Salva(lingua);
																																													Carica(lingua);
																																												}
																																												else
																																												{
																																													sPulisci = sStringhe[index++];
																																													if (!(index < length))
																																													{
																																														Salva(lingua);
																																														Carica(lingua);
																																													}
																																													else
																																													{
																																														// Entry 40, the last single text before the first
																																														// multi-form entry.
																																														sReset = sStringhe[index++];
																																														if (!(index < length))
																																														{
																																															Salva(lingua);
																																															Carica(lingua);
																																														}
																																														else
																																														{
																																															// Entry 41 is split on the separator, and the first
																																															// part is stored before the part count is checked.
																																															// With a single part, sRimosso[0] already holds the
																																															// new text when Salva rewrites the entry with the
																																															// old sRimosso[1]. Parts beyond the second are
																																															// ignored, which also happens when a translated form
																																															// contains the separator character.
																																															string[] sSplit = sStringhe[index++].Split(cSlash);
																																															this.sRimosso[0] = sSplit[0];
																																															// A split with fewer than two parts triggers the
																																															// same save and restart as a missing entry; index
																																															// already points past entry 41 here.
																																															if (sSplit.Length < 2)
																																															{
																																																Salva(lingua);
																																																Carica(lingua);
																																															}
																																															else
																																															{
																																																this.sRimosso[1] = sSplit[1];
																																																// Only once both parts are stored does the bound
																																																// check for entry 42 run.
																																																if (!(index < length))
																																																{
																																																	Salva(lingua);
																																																	Carica(lingua);
																																																}
																																																else
																																																{
																																																	sTipo = sStringhe[index++];
																																																	if (!(index < length))
																																																	{
																																																		Salva(lingua);
																																																		Carica(lingua);
																																																	}
																																																	else
																																																	{
																																																		sTira = sStringhe[index++];
																																																		if (!(index < length))
																																																		{
																																																			Salva(lingua);
																																																			Carica(lingua);
																																																		}
																																																		else
																																																		{
																																																			sTraduzione = sStringhe[index++];
																																																			if (!(index < length))
																																																			{
																																																				Salva(lingua);
																																																				Carica(lingua);
																																																			}
																																																			else
																																																			{
																																																				// Entries 45 to 49 repeat the two-part pattern for
																																																				// sAbilitata, sAggiungi, sCarica, sControllo and
																																																				// sPotereCentrale, reusing sSplit each time.
																																																				sSplit = sStringhe[index++].Split(cSlash);
																																																				this.sAbilitata[0] = sSplit[0];
																																																				if (sSplit.Length < 2)
																																																				{
																																																					Salva(lingua);
																																																					Carica(lingua);
																																																				}
																																																				else
																																																				{
																																																					this.sAbilitata[1] = sSplit[1];
																																																					if (!(index < length))
																																																					{
																																																						Salva(lingua);
																																																						Carica(lingua);
																																																					}
																																																					else
																																																					{
																																																						sSplit = sStringhe[index++].Split(cSlash);
																																																						this.sAggiungi[0] = sSplit[0];
																																																						if (sSplit.Length < 2)
																																																						{
																																																							Salva(lingua);
																																																							Carica(lingua);
																																																						}
																																																						else
																																																						{
																																																							this.sAggiungi[1] = sSplit[1];
																																																							if (!(index < length))
																																																							{
																																																								Salva(lingua);
																																																								Carica(lingua);
																																																							}
																																																							else
																																																							{
																																																								sSplit = sStringhe[index++].Split(cSlash);
																																																								this.sCarica[0] = sSplit[0];
																																																								if (sSplit.Length < 2)
																																																								{
																																																									Salva(lingua);
																																																									Carica(lingua);
																																																								}
																																																								else
																																																								{
																																																									this.sCarica[1] = sSplit[1];
																																																									if (!(index < length))
																																																									{
																																																										Salva(lingua);
																																																										Carica(lingua);
																																																									}
																																																									else
																																																									{
																																																										sSplit = sStringhe[index++].Split(cSlash);
																																																										this.sControllo[0] = sSplit[0];
																																																										if (sSplit.Length < 2)
																																																										{
																																																											Salva(lingua);
																																																											Carica(lingua);
																																																										}
																																																										else
																																																										{
																																																											this.sControllo[1] = sSplit[1];
																																																											if (!(index < length))
																																																											{
																																																												Salva(lingua);
																																																												Carica(lingua);
																																																											}
																																																											else
																																																											{
																																																												sSplit = sStringhe[index++].Split(cSlash);
																																																												this.sPotereCentrale[0] = sSplit[0];
																																																												if (sSplit.Length < 2)
																																																												{
																																																													Salva(lingua);
																																																													Carica(lingua);
																																																												}
																																																												else
																																																												{
																																																													this.sPotereCentrale[1] = sSplit[1];
																																																													if (!(index < length))
																																																													{
																																																														Salva(lingua);
																																																														Carica(lingua);
																																																													}
																																																													else
																																																													{
																																																														// Entry 50 needs three parts, checked one at a time.
																																																														// With only two parts, sSalva[0] and sSalva[1] are
																																																														// already replaced while sSalva[2] keeps its earlier
																																																														// value for the rewrite.
																																																														sSplit = sStringhe[index++].Split(cSlash);
																																																														this.sSalva[0] = sSplit[0];
																																																														if (sSplit.Length < 2)
																																																														{
																																																															Salva(lingua);
																																																															Carica(lingua);
																																																														}
																																																														else
																																																														{
																																																															this.sSalva[1] = sSplit[1];
																																																															if (sSplit.Length < 3)
																																																															{
																																																																Salva(lingua);
																																																																Carica(lingua);
																																																															}
																																																															else
																																																															{
																																																																this.sSalva[2] = sSplit[2];
																																																																if (!(index < length))
																																																																{
																																																																	Salva(lingua);
																																																																	Carica(lingua);
																																																																}
																																																																else
																																																																{
																																																																	// Entry 51 needs five parts, each checked after the
																																																																	// previous one is stored. For example, four parts
																																																																	// fill sSetta[0] to sSetta[3], then 4 < 5 saves and
																																																																	// restarts with sSetta[4] unchanged.
																																																																	sSplit = sStringhe[index++].Split(cSlash);
																																																																	this.sSetta[0] = sSplit[0];
																																																																	if (sSplit.Length < 2)
																																																																	{
																																																																		Salva(lingua);
																																																																		Carica(lingua);
																																																																	}
																																																																	else
																																																																	{
																																																																		this.sSetta[1] = sSplit[1];
																																																																		if (sSplit.Length < 3)
																																																																		{
																																																																			Salva(lingua);
																																																																			Carica(lingua);
																																																																		}
																																																																		else
																																																																		{
																																																																			this.sSetta[2] = sSplit[2];
																																																																			if (sSplit.Length < 4)
																																																																			{
																																																																				Salva(lingua);
																																																																				Carica(lingua);
																																																																			}
																																																																			else
																																																																			{
																																																																				this.sSetta[3] = sSplit[3];
																																																																				if (sSplit.Length < 5)
																																																																				{
																																																																					Salva(lingua);
																																																																					Carica(lingua);
																																																																				}
																																																																				else
																																																																				{
																																																																					this.sSetta[4] = sSplit[4];
																																																																					if (!(index < length))
																																																																					{
																																																																						Salva(lingua);
																																																																						Carica(lingua);
																																																																					}
																																																																					else
																																																																					{
																																																																						// Entries 52 onward are single texts again;
																																																																						// sSelezionato is the private text used by
																																																																						// Selezionato.
																																																																						sSelezionato = sStringhe[index++];
																																																																						if (!(index < length))
																																																																						{
																																																																							Salva(lingua);
																																																																							Carica(lingua);
																																																																						}
																																																																						else
																																																																						{
																																																																							sSeleziona = sStringhe[index++];
																																																																							if (!(index < length))
																																																																							{
																																																																								Salva(lingua);
																																																																								Carica(lingua);
																																																																							}
																																																																							else
																																																																							{
																																																																								sAnnulla = sStringhe[index++];
																																																																									if (!(index < length))
																																																																								{
																																																																									Salva(lingua);
																																																																									Carica(lingua);
																																																																								}
																																																																								else
																																																																								{
																																																																									sNumero = sStringhe[index++];
																																																																									if (!(index < length))
																																																																									{
																																																																										Salva(lingua);
																																																																										Carica(lingua);
																																																																									}
																																																																									else
																																																																									{
																																																																										sAdulti = sStringhe[index++];
																																																																										if (!(index < length))
																																																																										{
																																																																											Salva(lingua);
																																																																											Carica(lingua);
																																																																										}
																																																																										else
																																																																										{
																																																																											// Entry 57; the percent sign in the default is part
																																																																											// of the text and is stored like any other
																																																																											// character.
																																																																											sBambini = sStringhe[index++];
																																																																											if (!(index < length))
																																																																											{
																																																																												Salva(lingua);
																																																																												Carica(lingua);
																																																																											}
																																																																											else
																																																																											{
																																																																												sIncontro = sStringhe[index++];
																																																																												if (!(index < length))
																																																																												{
																																																																													Salva(lingua);
																																																																													Carica(lingua);
																																																																												}
																																																																												else
																																																																												{
																																																																													sCercaAzione = sStringhe[index++];
																																																																													if (!(index < length))
																																																																													{
																																																																														Salva(lingua);
																																																																														Carica(lingua);
																																																																													}
																																																																													else
																																																																													{
																																																																														sLivelloMedio = sStringhe[index++];
																																																																														if (!(index < length))
																																																																														{
																																																																															Salva(lingua);
																																																																															Carica(lingua);
																																																																														}
																																																																														else
																																																																														{
																																																																															sIncontroCasuale = sStringhe[index++];
																																																																															if (!(index < length))
																																																																															{
																																																																																Salva(lingua);
																																																																																Carica(lingua);
																																																																															}
																																																																															else
																																																																															{
																																																																																sIncontriCasualiCittadini = sStringhe[index++];
																																																																																if (!(index < length))
																																																																																{
																																																																																	Salva(lingua);
																																																																																	Carica(lingua);
																																																																																}
																																																																																else
																																																																																{
																																																																																	// Entry 63 is the last read, and nothing checks
																																																																																	// whether more entries follow. Any beyond it are
																																																																																	// ignored here and are not among the 64 lines Salva
																																																																																	// writes next.
																																																																																	sParticolarmenteFamosi = sStringhe[index++];

																																																																																	// Even a complete load ends by writing the loaded
																																																																																	// values back under the same language, using the
																																																																																	// same 64-line layout.
																																																																																	Salva(lingua);
																																																																																}
																																																																															}
																																																																														}
																																																																													}
																																																																												}
																																																																											}
																																																																										}
																																																																									}
																																																																								}
																																																																							}
																																																																						}
																																																																					}
																																																																				}
																																																																			}
																																																																		}
																																																																	}
																																																																}
																																																															}
																																																														}
																																																													}
																																																												}
																																																											}
																																																										}
																																																									}
																																																								}
																																																							}
																																																						}
																																																					}
																																																				}
																																																			}
																																																		}
																																																	}
																																																}
																																															}
																																														}
																																													}
																																												}
																																											}
																																										}
																																									}
																																								}
																																							}
																																						}
																																					}
																																				}
																																			}
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		#endregion
	}
}
