namespace CysaVik;

/// <summary>
/// zur Definition der Übereinstimmungskriterien in den CSV-Dateien
/// </summary>
public class CSVFilterMapping
{
	/// <summary>
	/// welche E-Mail-Eigenschaft soll geprüft werden?
	/// </summary>
	public enum EmailProperties
	{
		SenderAddress,
		SenderDomain,
		SenderAddressOrDomain,
		RecipientAddress,
		RecipientDomain,
		RecipientAddressOrDomain,
		Subject,
		SubjectPart,
		SubjectRegex,
		BodyPart,
		BodyRegex,
		/// <summary>
		/// Used together with ParentFolderNameLevel and LevelDirection.
		/// </summary>
		ParentFolderNameOfLevel,
	}
	/// <summary>
	/// der Wert, welcher gefiltert werden soll
	/// in CSV-Dateien wird das nicht als Datum eingetragen, sondern der Wert mit einerb sich nicht ändernden ID, welche der ColumnId entspricht
	/// </summary>
	Guid dje_z3F8MY7MK7VFKLB7KWNLSE_ejd = Guid.Empty;
	public Guid ColumnId { get => dje_z3F8MY7MK7VFKLB7KWNLSE_ejd; set => dje_z3F8MY7MK7VFKLB7KWNLSE_ejd = value; }
	/// <summary>
	/// zu welcher Email-Eigenschaft gehört die Spalte?
	/// </summary>
	EmailProperties dje_zG9UDAMRUEQQMWA27AQDKA_ejd;
	public EmailProperties EmailProperty { get => dje_zG9UDAMRUEQQMWA27AQDKA_ejd; set => dje_zG9UDAMRUEQQMWA27AQDKA_ejd = value; }
	/// <summary>
	/// 1 = es wird die Betreffzeile berücksichtigt, welche mit dem Filterwert übereinstimmt
	/// 2 = es wird die Betreffzeile berücksichtigt, welche mit dem Filterwert am Anfang übereinstimmt
	/// 3 = der Filterwert wird als Regulärer Ausdruck zur Prüfung der Betreffzeile verwendet
	/// </summary>
	string dje_zBS85MT9F99WVQDLUQZ3FYQ43A5TQ_ejd = string.Empty;
	public string SubjectRegex { get => dje_zBS85MT9F99WVQDLUQZ3FYQ43A5TQ_ejd; set => dje_zBS85MT9F99WVQDLUQZ3FYQ43A5TQ_ejd = value; }
	/// <summary>
	/// das Level des Ordnernamens, welcher der Position entspricht
	/// 1 = Posteingang
	/// 2 = der Ordner im Posteingang usw.
	/// </summary>
	int dje_zHZ2E4E3ZD2QFULZ7A8ZUGRMSGJPA_ejd = 1;
	/// <summary>
	/// Legt fest, ob das Level von oben oder unten berücksichtigt werden soll
	/// </summary>
	public enum LevelDirections
	{
		FromTheTop,
		FromTheBottom
	}

	/// <summary>
	/// Defaults to counting from the bottom, so level 1 refers to the deepest folder unless
	/// FromTheTop is chosen.
	/// </summary>
	LevelDirections dje_zWQD3P75E48683SJ7C93M4EM7GZDA_ejd = LevelDirections.FromTheBottom;
	public int ParentFolderNameLevel { get => dje_zHZ2E4E3ZD2QFULZ7A8ZUGRMSGJPA_ejd; set => dje_zHZ2E4E3ZD2QFULZ7A8ZUGRMSGJPA_ejd = value; }
	public LevelDirections LevelDirection { get => dje_zWQD3P75E48683SJ7C93M4EM7GZDA_ejd; set => dje_zWQD3P75E48683SJ7C93M4EM7GZDA_ejd = value; }
}

public class CSVMapping
{
	/// <summary>
	/// nach dieser ID werden die Profile in der Komponente "Profile-Mapping für Von-, An-, Betreff, Körper und Ordner" gefiltert
	/// </summary>
	Guid dje_zC2PQ98MYYNCCECVTKTAWQ_ejd = Guid.NewGuid();
	public Guid Id { get => dje_zC2PQ98MYYNCCECVTKTAWQ_ejd; set => dje_zC2PQ98MYYNCCECVTKTAWQ_ejd = value; }
	string dje_zP6FUQU238UAEKWJ9X434S_ejd = string.Empty;
	/// <summary>
	/// Dateiname der CSV-Datei
	/// </summary>
	public string Name { get => dje_zP6FUQU238UAEKWJ9X434S_ejd; set => dje_zP6FUQU238UAEKWJ9X434S_ejd = value; }
	Guid dje_zM47QRFSQ7ENKXSYMTC4QBN2DKHRQ_ejd = Guid.Empty;
	/// <summary>
	/// siehe AEPGlobals.ManagedListCollection.Id
	/// </summary>
	public Guid ManagedListId { get => dje_zM47QRFSQ7ENKXSYMTC4QBN2DKHRQ_ejd; set => dje_zM47QRFSQ7ENKXSYMTC4QBN2DKHRQ_ejd = value; }
	Guid dje_zFUXL6ABN93QVF3NU94W64_ejd = Guid.Empty;
	/// <summary>
	/// die ID in der CSV-Datei, welche der resultierende Wert darstellt
	/// </summary>
	public Guid ResultColumnId { get => dje_zFUXL6ABN93QVF3NU94W64_ejd; set => dje_zFUXL6ABN93QVF3NU94W64_ejd = value; }


	List<CSVFilterMapping> dje_zDYTNYU3YUGF72WDXNWVDV86MHVGQ_ejd = new();
	public List<CSVFilterMapping> FilterMappings { get => dje_zDYTNYU3YUGF72WDXNWVDV86MHVGQ_ejd; set => dje_zDYTNYU3YUGF72WDXNWVDV86MHVGQ_ejd = value; }

	CSVMappingOptions dje_zSCRKXRLJLZWE58JXLYVB3_ejd = new();
	public CSVMappingOptions Options { get => dje_zSCRKXRLJLZWE58JXLYVB3_ejd; set => dje_zSCRKXRLJLZWE58JXLYVB3_ejd = value; }

	/// <summary>
	/// Returns Id inside double braces; for example, Id 1b2c…-… gives "{{1b2c…-…}}".
	/// </summary>
	public string GetAsPlaceholder()
	{
		// In an interpolated string each literal brace must be doubled, so five braces on each
		// side give two literal braces around the value.
		return $@"{{{{{Id}}}}}";
	}
}

public class CSVMappingOptions
{
	bool dje_z2DJ54TXR9WQSW5N8XUE79HMWTHMRPJHCJZ_ejd = false;
	bool dje_z9FHDLZ3CQ6K8QVKW7D2NNRLY6JRQ_ejd = false;
	bool dje_zDAX524BMGSW3QD4USYTYLTRWBDAQ_ejd = false;
	bool dje_zG8PHUEXEBGZK4JUMED23YFC982GSP9W9EQ_ejd = true;
	string dje_zG777DPJK6GARGHYJ9MUEN5GMTLUA_ejd = string.Empty;
	/// <summary>
	/// These are semicolon-separated prefixes that are listed once per casing, since the list
	/// itself does not ignore case.
	/// </summary>
	string dje_zQ36EL68M5MWEY5EAN64L7ECUNKGC5CUWWMUUNGMQ_ejd = "RE;AW;FW;Re;Aw;Fw";
	TaskProcessStatus dje_zRB9MCAP4DBEY2VMCQ3FH3NFZCQNSHACQBQXX78VZ7X26TQA_ejd = TaskProcessStatus.Error;
	public bool IgnoreCaseOfFilterValues { get => dje_zG8PHUEXEBGZK4JUMED23YFC982GSP9W9EQ_ejd; set => dje_zG8PHUEXEBGZK4JUMED23YFC982GSP9W9EQ_ejd = value; }

	/// <summary>
	/// wenn der 'Wert' am Ende Empty ist, soll dann der ProfileAttribute-Wert auf String.Empty gesetzt werden und nicht der Default-Wert verwendet werden?
	/// </summary>
	public bool DeterminedValueMayBeEmpty
	{
		get => dje_z2DJ54TXR9WQSW5N8XUE79HMWTHMRPJHCJZ_ejd;
		set => dje_z2DJ54TXR9WQSW5N8XUE79HMWTHMRPJHCJZ_ejd = value;
	}

	public bool ReplaceEmptyValue
	{
		get => dje_z9FHDLZ3CQ6K8QVKW7D2NNRLY6JRQ_ejd;
		set => dje_z9FHDLZ3CQ6K8QVKW7D2NNRLY6JRQ_ejd = value;
	}

	public string EmptyValueReplacement
	{
		get => dje_zG777DPJK6GARGHYJ9MUEN5GMTLUA_ejd;
		set => dje_zG777DPJK6GARGHYJ9MUEN5GMTLUA_ejd = value;
	}

	public bool RemovePrefixesFromSubject
	{
		get => dje_zDAX524BMGSW3QD4USYTYLTRWBDAQ_ejd;
		set => dje_zDAX524BMGSW3QD4USYTYLTRWBDAQ_ejd = value;
	}

	public string UnwantedSubjectPrefixes
	{
		get => dje_zQ36EL68M5MWEY5EAN64L7ECUNKGC5CUWWMUUNGMQ_ejd;
		set => dje_zQ36EL68M5MWEY5EAN64L7ECUNKGC5CUWWMUUNGMQ_ejd = value;
	}

	public TaskProcessStatus ResultingStatusIfValueIsNotContained
	{
		get => dje_zRB9MCAP4DBEY2VMCQ3FH3NFZCQNSHACQBQXX78VZ7X26TQA_ejd;
		set => dje_zRB9MCAP4DBEY2VMCQ3FH3NFZCQNSHACQBQXX78VZ7X26TQA_ejd = value;
	}
}
