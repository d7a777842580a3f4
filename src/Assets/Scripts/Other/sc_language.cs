/*
 * Fills the game's text tables, one per public ClassLanguage field, each with rows of strings for
 * four languages, all inside Awake. A table's rows are added in a fixed order, so a row's position
 * 0 to 3 follows the numbering noted beside the language field. Each row is a ClassString whose
 * text entries are picked by position. An index therefore has to mean the same thing in every row
 * of a table, and some tables share index patterns with others, as noted per block. The saved
 * language index is loaded from PlayerPrefs first, but every table is filled the same way whatever
 * that value is. Awake creates none of the ClassLanguage objects or arrays, so they must already
 * exist when it runs.
 */
using UnityEngine;

/// <summary>
/// Holds every table as a public field, and Awake is the only method that writes to them. Awake
/// never clears a table before adding to it. Any rows a table already holds stay in front, and the
/// four rows added here come after them.
/// </summary>
public class sc_language : MonoBehaviour {
	
	/// <summary>
	/// Set once in Awake from the saved PlayerPrefs value and never changed afterwards. Awake gives
	/// every table it fills exactly four rows, so only the values 0 to 3 correspond to a row
	/// position.
	/// </summary>
	public int language;
	
	// 0 - english, 1 - russian, 2 - chinese, 3 - japanese

	public ClassLanguage[] button;
	
	/// <summary>
	/// Indexed by shop kind. Awake writes to elements 0 to 3, so the array must hold at least four
	/// non-null elements before Awake runs. Per row, element 0 gets four category names, element 1
	/// gets six, element 2 gets one and element 3 gets two.
	/// </summary>
	public ClassLanguage[] shop_objects;
	/// <summary>
	/// Holds 43 item names per row, from Helmet at index 0 to Mule at index 42. The block in Awake
	/// lists how the indexes group by item kind.
	/// </summary>
	public ClassLanguage object_name;
    //------------------------------------------
    
	public ClassLanguage time;
	/// <summary>
	/// Holds seven day names per row, with Monday at index 0 and Sunday at index 6.
	/// </summary>
	public ClassLanguage week;
	/// <summary>
	/// Holds twelve month names per row, with January at index 0 and December at index 11. A month
	/// counted from 1 is therefore one ahead of its index.
	/// </summary>
	public ClassLanguage mounth;
    
	/// <summary>
	/// Holds six captions per row: level and score at 0 and 1, then the four stats at indexes 2 to
	/// 5.
	/// </summary>
	public ClassLanguage window_level;
	/// <summary>
	/// Holds eight captions per row: the fight action at 0, two column captions at 1 and 2, four
	/// weapons at 3 to 6, and a level caption at 7.
	/// </summary>
	public ClassLanguage window_training;
	
    //===========================================
	
	public ClassLanguage other;
	/// <summary>
	/// Holds eleven entries per row: an exit at index 0 and ten places at 1 to 10. entrance_info
	/// describes each of them at the same index.
	/// </summary>
	public ClassLanguage entrance;
	
	/// <summary>
	/// Holds eleven entries per row, paired index for index with entrance. A description at index n
	/// belongs to the place at entrance index n.
	/// </summary>
	public ClassLanguage entrance_info;
	/// <summary>
	/// Holds thirteen captions per row, from Defence at 0 to Mobility at 12.
	/// </summary>
	public ClassLanguage object_info;
	/// <summary>
	/// Holds three item actions per row: take at 0, remove at 1 and throw away at 2.
	/// </summary>
	public ClassLanguage inventory;
	
	/// <summary>
	/// Holds two shop titles per row. They have the same text as entrance indexes 4 and 5, but here
	/// they sit at 0 and 1.
	/// </summary>
	public ClassLanguage shop_name;
	/// <summary>
	/// Holds four pause-menu labels per row: continue, save, menu and exit, in that order.
	/// </summary>
	public ClassLanguage game_menu;
	
	/// <summary>
	/// Holds four entries per row. The fourth entry is an empty string in every row, but it still
	/// counts toward a row length of four.
	/// </summary>
	public ClassLanguage home;
	/// <summary>
	/// Holds six labels per row: a plain sleep action at index 0, then five fixed durations at
	/// indexes 1 to 5.
	/// </summary>
	public ClassLanguage sleep;
	
	/// <summary>
	/// Holds two labels per row: entering the fight at 0 and placing a bet at 1.
	/// </summary>
	public ClassLanguage fight;
	/// <summary>
	/// Holds two labels per row: the dressing service at 0 and buying medicine at 1.
	/// </summary>
	public ClassLanguage doctor;
	
	/// <summary>
	/// Holds three messages per row. All the numbers in them are typed into the text itself.
	/// </summary>
	public ClassLanguage other_info;
	/// <summary>
	/// Holds two confirmation prompts per row: using an item at 0 and throwing one away at 1.
	/// </summary>
	public ClassLanguage question;
	
	//============================================
		
	public ClassLanguage helpbox;
	/// <summary>
	/// Holds three status captions per row: health, satiety and stamina.
	/// </summary>
	public ClassLanguage health;
	
	/// <summary>
	/// Holds five main-menu labels per row, from new game at 0 to what's new at 4.
	/// </summary>
	public ClassLanguage menu;
	/// <summary>
	/// Holds four language names per row. All four rows are identical, and each name is written in
	/// its own script, so the list looks the same whichever row is displayed.
	/// </summary>
	public ClassLanguage menu_language;
	/// <summary>
	/// Holds three confirmation prompts per row: new game at 0, continue at 1 and exit at 2.
	/// </summary>
	public ClassLanguage menu_question;
	
	/// <summary>
	/// Holds three answer labels per row: yes at 0, no at 1 and back at 2.
	/// </summary>
	public ClassLanguage menu_button;
	
	/// <summary>
	/// Holds sixteen option captions per row, from Game at 0 to Difficulty at 15.
	/// </summary>
	public ClassLanguage menu_options;
	
	//==================================
	
	public ClassLanguage global_menu;
	/// <summary>
	/// Holds 21 entries per row. Index 0 is the player's side, 1 and 2 are named clans, 3 to 9 are
	/// empty strings, and 10 to 20 are the remaining clans.
	/// </summary>
	public ClassLanguage clan_name;
	/// <summary>
	/// Holds 347 entries per row, mixing place names with lord names. The Awake block gives the
	/// index range of each group.
	/// </summary>
	public ClassLanguage unit_name;
	
	/// <summary>
	/// Holds 36 troop type names per row, arranged in a rank pattern described in Awake.
	/// </summary>
	public ClassLanguage unit_type;
	
	//==================================
	
	public ClassLanguage[] gwn_open_windows;
	
	/// <summary>
	/// Holds thirty mixed labels and messages per row, at indexes 0 to 29.
	/// </summary>
	public ClassLanguage gwn_other;
	
	/// <summary>
	/// Holds fourteen longer messages per row. Among them, indexes 7 to 9 state the fame, respect
	/// and throne requirements.
	/// </summary>
	public ClassLanguage gwn_help;
	/// <summary>
	/// Holds three short messages per row: no money at 0, soldiers cannot be taken at 1, and no
	/// inventory space at 2.
	/// </summary>
	public ClassLanguage gwn_help_simple;
	
	/// <summary>
	/// Holds three diplomacy phrases per row, for war, peace and union. Each is a fragment without
	/// a subject.
	/// </summary>
	public ClassLanguage gwn_war;
	
	/// <summary>
	/// Holds ten income and expense captions per row. Indexes 5 to 9 follow the same order as the
	/// five buildings in gwn_bisnes.
	/// </summary>
	public ClassLanguage gwn_profit;
	
	/// <summary>
	/// Holds two fragments per row about the player's castle: an attack that has happened at 0 and
	/// one that is coming at 1.
	/// </summary>
	public ClassLanguage gwn_mail;
	
	/// <summary>
	/// Holds nine town action labels per row, from recruiting soldiers at 0 to buying land at 8.
	/// </summary>
	public ClassLanguage gwn_town;
	/// <summary>
	/// Holds three recruit-mode descriptions per row, paired by index with the labels in
	/// gwn_town_loss_button.
	/// </summary>
	public ClassLanguage gwn_town_loss;
	/// <summary>
	/// Holds three recruit-mode labels per row: free at 0, paid at 1 and none at 2.
	/// </summary>
	public ClassLanguage gwn_town_loss_button;
	
	/// <summary>
	/// Holds eight labels and messages per row for gathering lords and for attacking or defending
	/// castles.
	/// </summary>
	public ClassLanguage gwn_army;
	
	/// <summary>
	/// Holds four king actions per row: army, declare war, make peace and give up the throne.
	/// </summary>
	public ClassLanguage gwn_king;
	
	/// <summary>
	/// Holds three standing captions per row: fame at 0, respect at 1 and the right to the throne
	/// at 2.
	/// </summary>
	public ClassLanguage gwn_info;
	
	/// <summary>
	/// Holds thirteen dialog lines per row, at indexes 0 to 12.
	/// </summary>
	public ClassLanguage gwn_dialog;
	
	/// <summary>
	/// Holds five difficulty names per row, ordered from lowest at 0 to highest at 4.
	/// </summary>
	public ClassLanguage gwn_difficulty;
	
	/// <summary>
	/// Holds five building names per row, from coop at 0 to sawmill at 4.
	/// </summary>
	public ClassLanguage gwn_bisnes;
	
	//==================================
	
	void Awake () {
	
		// GetInt with no default returns 0 when the key has never been saved, so a first run reads
		// 0. The value is only stored; nothing later in Awake branches on it. No check ties it to
		// the four rows built below, so any saved integer reaches readers of this field unchanged.
		language = PlayerPrefs.GetInt("language");
		
		// ===================================
		
		// ИГРА
		
		// ===================================
	
		ClassString one = new ClassString();
		
//=============================================================================			
			// clan_name
			
			one = new ClassString();			
			
			// Index 0 of every clan_name row is the player's side. Named clans begin at index 1,
			// and the same index has to name the same clan in all four rows.
			one.text.Add("PLAYER");
			
			one.text.Add("RUS");
			one.text.Add("OTTOMAN EMPIRE");
			
			// These seven entries fill indexes 3 to 9, which places FRANCE at index 10. Adding or
			// removing one here would move every later clan in this row to a different index than
			// in the other rows.
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			
			// The positions from here run FRANCE 10, ENGLAND 11, GERMANY 12, POLAND 13, VIKINGS
			// 14, BANDITS 15, the two empires 16 and 17, GOLDEN HORDE 18, PIRATES 19 and REBELS
			// 20. That gives 21 entries in total.
			one.text.Add("FRANCE");
			one.text.Add("ENGLAND");
			one.text.Add("GERMANY");	
			one.text.Add("POLAND");
			
			one.text.Add("VIKINGS");
			
			one.text.Add("BANDITS");
			
			one.text.Add("ROMAN EMPIRE");	
			one.text.Add("EMPIRE SONG");
			
			one.text.Add("GOLDEN HORDE");
				
			one.text.Add("PIRATES");
				
			one.text.Add("REBELS");		
			
			
			// This is clan_name row 0. The rows after it keep the same 21 positions, so an index
			// taken from one row names the same clan when read from another.
			clan_name.language.Add(one);	
		
//=============================================================================

			// clan_name
			
			one = new ClassString();			
			
			// Row 1 repeats the layout in Cyrillic, entry for entry. For example, index 10 is
			// ФРАНЦИЯ here and FRANCE in row 0.
			one.text.Add("ИГРОК");
			
			one.text.Add("РУСЬ");
			one.text.Add("ОСМАНСКАЯ ИМПЕРИЯ");
			
			// The same seven entries at indexes 3 to 9 keep this row's count at 21, equal to row
			// 0.
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			
			one.text.Add("ФРАНЦИЯ");
			one.text.Add("АНГЛИЯ");
			one.text.Add("ГЕРМАНИЯ");	
			one.text.Add("ПОЛЬША");
			
			one.text.Add("ВИКИНГИ");
			
			one.text.Add("БАНДИТЫ");
			
			one.text.Add("РИМСКАЯ ИМПЕРИЯ");	
			one.text.Add("ИМПЕРИЯ СУН");
			
			one.text.Add("ЗОЛОТАЯ ОРДА");
				
			one.text.Add("ПИРАТЫ");
				
			one.text.Add("МЯТЕЖНИКИ");		
			
			
			// This is clan_name row 1.
			clan_name.language.Add(one);
			
//=============================================================================
			
			// clan_name
			
			one = new ClassString();			
			
			// Rows 2 and 3 reuse the row 0 text entry for entry. So with the language value 2 or
			// 3, every clan shows the same name it has in row 0.
			one.text.Add("PLAYER");
			
			one.text.Add("RUS");
			one.text.Add("OTTOMAN EMPIRE");
			
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			
			one.text.Add("FRANCE");
			one.text.Add("ENGLAND");
			one.text.Add("GERMANY");	
			one.text.Add("POLAND");
			
			one.text.Add("VIKINGS");
			
			one.text.Add("BANDITS");
			
			one.text.Add("ROMAN EMPIRE");	
			one.text.Add("EMPIRE SONG");
			
			one.text.Add("GOLDEN HORDE");
				
			one.text.Add("PIRATES");
				
			one.text.Add("REBELS");		
			
			
			// This is clan_name row 2.
			clan_name.language.Add(one);
			
//=============================================================================
			
			// clan_name
			
			one = new ClassString();			
			
			one.text.Add("PLAYER");
			
			one.text.Add("RUS");
			one.text.Add("OTTOMAN EMPIRE");
			
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			one.text.Add("");
			
			one.text.Add("FRANCE");
			one.text.Add("ENGLAND");
			one.text.Add("GERMANY");	
			one.text.Add("POLAND");
			
			one.text.Add("VIKINGS");
			
			one.text.Add("BANDITS");
			
			one.text.Add("ROMAN EMPIRE");	
			one.text.Add("EMPIRE SONG");
			
			one.text.Add("GOLDEN HORDE");
				
			one.text.Add("PIRATES");
				
			one.text.Add("REBELS");		
			
			
			// This is row 3, which completes the four clan_name rows.
			clan_name.language.Add(one);
			
			
//=============================================================================
				
		// ===================================
		
		// ГЕОРГАФИЯ
		
		// ===================================
		
//=============================================================================
		
			// unit_name
			
			one = new ClassString();			
			
			// Index 0 is the player. Places occupy 1 to 59 in realm groups: MOSCOW's group at 1 to
			// 12, ANKARA's at 13 to 21, LION and PARIS at 22 to 29, LONDON's at 30 to 37, BERNE
			// and MUNICH at 38 to 45, KRAKOW's at 46 to 53 and HEDEBY's at 54 to 59.
			one.text.Add("Player");
			
			// Within each group the upper-case names come first, such as MOSCOW, KIEV and VLADIMIR
			// at 1 to 3, followed by mixed-case ones. The case is stored exactly as written;
			// nothing here converts it.
			one.text.Add("MOSCOW");
			one.text.Add("KIEV");
			one.text.Add("VLADIMIR");
			one.text.Add("Pskov");
			one.text.Add("Smolensk");
			one.text.Add("Ivangrad");
			one.text.Add("Bresta");
			one.text.Add("Koporsk");
			one.text.Add("Viborg");
			one.text.Add("Izbor");
			one.text.Add("Derbent");
			one.text.Add("Kolomna");
			
			one.text.Add("ANKARA");
			one.text.Add("ISTANBUL");	
			one.text.Add("Marmaris");
			one.text.Add("Bitlis");
			one.text.Add("Fethiye");
			one.text.Add("Alanya");
			one.text.Add("Kars");
			one.text.Add("Alarahan");
			one.text.Add("Ortahisar");
			
			one.text.Add("LION");	
			one.text.Add("PARIS");	
			one.text.Add("Culan");	
			one.text.Add("Amboise");	
			one.text.Add("Chinon");	
			one.text.Add("Loches");	
			one.text.Add("Rivau");	
			one.text.Add("Chateauneuf");		
			
			one.text.Add("LONDON");	
			one.text.Add("LIVERPOOL");	
			one.text.Add("Corfe");	
			one.text.Add("Leeds");	
			one.text.Add("Bodiam");	
			one.text.Add("Arundel");	
			one.text.Add("Rochester");	
			one.text.Add("Bamburgh");	
			
			one.text.Add("BERNE");	
			one.text.Add("MUNICH");	
			one.text.Add("Elz");	
			one.text.Add("Hohenzollern");	
			one.text.Add("Braunfels");	
			one.text.Add("Stolzenfels");	
			one.text.Add("Cochem");	
			one.text.Add("SchlossBurg");	
			
			one.text.Add("KRAKOW");	
			one.text.Add("WARSAW");	
			one.text.Add("Malbork");	
			one.text.Add("Ksiaz");	
			one.text.Add("WawelRoyal");	
			one.text.Add("Barbican");	
			one.text.Add("Olsztyn");	
			one.text.Add("Gryf");	
			
			
			one.text.Add("HEDEBY");
			
			one.text.Add("BIRKA");
			one.text.Add("Aggersborg");
			one.text.Add("Borgeby");
			one.text.Add("Trelleborg");
			one.text.Add("Fyrkat");
			
			// From index 60 the row switches to lord names. This group takes 60 to 72 (13 names),
			// and the next six groups of ten take 73 to 82, 83 to 92, 93 to 102, 103 to 112, 113
			// to 122 and 123 to 132.
			one.text.Add("Ivan Grozny");
			
			one.text.Add("Yaroslav Mudry");
			one.text.Add("Andrey Bogolyubsky");
			one.text.Add("Yuri Dolgoruky");
			one.text.Add("Vladimir Monomakh");
			one.text.Add("Alexander Nevsky");
			one.text.Add("Daniil Galitsky");
			one.text.Add("Dovmont Pskovsky");
			one.text.Add("Dmitry Donskoy");

			one.text.Add("Vladimir  Khrabry");
			one.text.Add("Yevpaty Kolovrat");
			
			one.text.Add("Igor Svyatoslavich");
			one.text.Add("Svyatoslav Igorevich");
			

			// This group starts at index 73 and runs to 82.
			one.text.Add("Osman");
			one.text.Add("Suleman");
			one.text.Add("Orkhan");
			one.text.Add("Murad");
			one.text.Add("Sehzade Bayazid");
			one.text.Add("Musa Chelebi");
			one.text.Add("Sehzade Mekhmed");
			one.text.Add("Selim");
			one.text.Add("Akhmed");
			one.text.Add("Sehzade Mustafa");
			
			
			// This group starts at index 83 and runs to 92.
			one.text.Add("Hlodvig");
			one.text.Add("Bodon");
			one.text.Add("Bushar");
			one.text.Add("Zhan");
			one.text.Add("Pyer de Vandom");
			one.text.Add("Lyudovik");
			one.text.Add("Fulk Nerra");
			one.text.Add("Zhoffrua Martel");
			one.text.Add("Bushar de Vandom");
			one.text.Add("Zhan Dukhovnik");
			
			// This group starts at index 93. Two names in it also appear in neighbouring groups,
			// at 88 and 103. Each copy is a separate position with its own index.
			one.text.Add("Genrikh");
			one.text.Add("Charlz");
			one.text.Add("Alvin");
			one.text.Add("Lyudovik");
			one.text.Add("Lyuter");
			one.text.Add("Marvin");
			one.text.Add("Ronald");	
			one.text.Add("Dzheremi");
			one.text.Add("Franklin");
			one.text.Add("Kollakhan");
			
			// The seven names here take 103 to 109. The three below take 110 to 112, completing a
			// group of ten.
			one.text.Add("Genrikh");
			one.text.Add("Shvalenberg");
			one.text.Add("Vinekind");
			one.text.Add("Germann");
			one.text.Add("Shternberg");
			one.text.Add("Berkgeymskikh");
			one.text.Add("Pirmontskoy");
			
			one.text.Add("Adolf");
			one.text.Add("Fridrikh");
			one.text.Add("Georg");
			
			// This group takes indexes 113 to 122.
			one.text.Add("Przhemysl");
			one.text.Add("Kazimir Vosstanovitel");
			one.text.Add("Kazimir Spravedlivy");
			one.text.Add("Kasprzycki");
			one.text.Add("Kwapinski");
			one.text.Add("Kleeberg");
			one.text.Add("Klimecki");
			one.text.Add("Knoll-Kownacki");
			one.text.Add("Artsishevsky Khristofor");
			one.text.Add("Bewziuk");
			
			// This group takes indexes 123 to 132.
			one.text.Add("Rognar");
			one.text.Add("Rollo");
			one.text.Add("Byern");
			one.text.Add("Thorstein");
			one.text.Add("Eyrik");
			one.text.Add("Floki");
			one.text.Add("Khorik");
			one.text.Add("Borg");
			one.text.Add("Kharaldson");
			one.text.Add("Gunnar");
			
			// Three bandit group names take 133 to 135. That ends the first run of lords; places
			// resume at 136.
			one.text.Add("Mountain Bandits");
			one.text.Add("Forest Bandits");
			one.text.Add("Robbers");
			

			
			// A second run of places starts at 136: ROME's group at 136 to 149, BEIJING's at 150
			// to 160, SARAI BATU's at 161 to 173, IZMIR's at 174 to 181, HAMBURG's at 182 to 189,
			// RENNES's at 190 to 197 and YORK's at 198 to 204.
			one.text.Add("ROME");	
			one.text.Add("CONSTANTINOPLE");	
			one.text.Add("ALEXANDRIA");	
			one.text.Add("JERUSALEM");	
			one.text.Add("Castel del Ovo");	
			one.text.Add("Castle of the Holy Angel");	
			one.text.Add("Castel Nuovo");	
			one.text.Add("Ostia Antica");		
			one.text.Add("Sostra");			
			one.text.Add("Nag El Hagar");	
			one.text.Add("Castel del Monte");	
			one.text.Add("Castel Sant'Elmo");			
			one.text.Add("Masada");		
			one.text.Add("Migdal Tzedek");		
			
			one.text.Add("BEIJING");	
			one.text.Add("NANJING");	
			one.text.Add("CHANGAN");	
			one.text.Add("Pingyao");	
			one.text.Add("Wanping");	
			one.text.Add("Jiayuguan");	
			one.text.Add("Daping");	
			one.text.Add("Diaoyu");	
			one.text.Add("Gyangze Dzong");	
			one.text.Add("Tung Chung");	
			one.text.Add("Dalian");			
			
			one.text.Add("SARAI BATU");	
			one.text.Add("SARAI BERKE");	
			one.text.Add("UVEK");	
			one.text.Add("Bulgar");	
			one.text.Add("Xacitarxan");	
			one.text.Add("Beldzhamen");	
			one.text.Add("Kazan");	
			one.text.Add("Juketau");	
			one.text.Add("Majar");	
			one.text.Add("Nuridzhan");	
			one.text.Add("Zhaiyk");	
			one.text.Add("Sygnak");	
			one.text.Add("Sharen Hillock");			
			
			one.text.Add("IZMIR");	
			one.text.Add("Mamure");	
			one.text.Add("Van");	
			one.text.Add("Sygadzhyk");	
			one.text.Add("Sanliurfa");	
			one.text.Add("Mardin");	
			one.text.Add("BURSA");	
			one.text.Add("Nevsehir");			
			
			one.text.Add("HAMBURG");	
			one.text.Add("Hohenzollern");	
			one.text.Add("Wartburg");	
			one.text.Add("Heidelberger Schloss");	
			one.text.Add("Dresdner Schloss");	
			one.text.Add("DRESDEN");	
			one.text.Add("Altenburg");	
			one.text.Add("Lahneck");			
			
			one.text.Add("RENNES");	
			one.text.Add("Chateau d'Angers");	
			one.text.Add("Beynac");	
			one.text.Add("Chateau Gaillard");	
			one.text.Add("Le chateau de Foix");			
			one.text.Add("Roquetaillade");	
			one.text.Add("Coucy");	
			one.text.Add("Chateau des Baux");			
			
			one.text.Add("YORK");		
			one.text.Add("Dover Castle");				
			one.text.Add("Warwick Castle");		
			one.text.Add("Alnwick");	
			one.text.Add("Pontefract");		
			one.text.Add("Dunstanburgh");	
			one.text.Add("Warkworth");					
			
			
			// These two take 205 and 206. Then BERGEN's group takes 207 to 210, HORTEN and BROA
			// take 211 and 212, and eleven names take 213 to 223, ending with NOVGOROD.
			one.text.Add("Nonnebakken");				
			one.text.Add("Hohburg");				
			
			one.text.Add("BERGEN");		
			one.text.Add("Torsburg");				
			one.text.Add("Bulverket");				
			one.text.Add("Eketorp");							
			
			one.text.Add("HORTEN");				
			one.text.Add("BROA");				
			
			one.text.Add("Azarv");				
			one.text.Add("Alaborg");				
			one.text.Add("Alleberg");		
			one.text.Add("Blesanerg");				
			one.text.Add("Valdres");	
			one.text.Add("Mozhaysk");			
			one.text.Add("Serpukh");				
			one.text.Add("Oreshek");				
			one.text.Add("Korela");				
			one.text.Add("Poltava");	
			one.text.Add("NOVGOROD");							
			
			
			// These take 224 and 225, and the steppe bandit group below takes 226.
			one.text.Add("village");				
			one.text.Add("Port");							
			
			one.text.Add("Steppe bandits");		

			// Indexes 227 to 229 hold the same text in every row. They count as positions like any
			// other entry, which is why the second run of lords starts at 230 and not at 227.
			one.text.Add("aaaaaa");		
			one.text.Add("aaaaaa");		
			one.text.Add("aaaaaa");		
			
			
			
			// The second run of lords starts at 230: twenty names at 230 to 249, twenty at 250 to
			// 269, fifteen at 270 to 284, eleven at 285 to 295, fourteen at 296 to 309, ten at 310
			// to 319, then 320 to 324, 325 to 330, 331 to 335, 336 to 339 and 340 to 344.
			one.text.Add("Alexios III Angelos");
			one.text.Add("Alexios Apokaukos");
			one.text.Add("Giovanni Giustiniani");
			one.text.Add("Roger de Flor");
			one.text.Add("Alexios Strategopoulos");
			one.text.Add("Alexios I Komnenos");
			one.text.Add("Taticius");
			one.text.Add("Gregory Pakourianos");
			one.text.Add("Nikephoros Bryennios");
			one.text.Add("Basil II");
			one.text.Add("Bardas Phokas");
			one.text.Add("John I Tzimiskes");
			one.text.Add("Bardas Skleros");
			one.text.Add("Nikephoros II Phokas");
			one.text.Add("Heraclius");
			one.text.Add("Justin II");
			one.text.Add("Flavius Mauricius");
			one.text.Add("Belisarius");
			one.text.Add("Justinian I");
			one.text.Add("Narses");

			one.text.Add("Duan-tsung");
			one.text.Add("Li-tsung");
			one.text.Add("Zhao Bing");
			one.text.Add("Gun-tsung");
			one.text.Add("Doo-tsung");
			one.text.Add("Ning-tsung");
			one.text.Add("Kuang-tsung");
			one.text.Add("Hsiao-tsung");
			one.text.Add("Kao-tsung");
			one.text.Add("Chin-tsung");
			one.text.Add("Hui-tsung");
			one.text.Add("Jae-tsung");
			one.text.Add("Shen-tsung");
			one.text.Add("Jen-tsung");
			one.text.Add("Chen-tsung");
			one.text.Add("Tai-tsung");
			one.text.Add("Taizu");
			one.text.Add("Ying-tsung");
			one.text.Add("U-tsung");
			one.text.Add("Cheng-tsung");
			
			one.text.Add("Usbek Khan");
			one.text.Add("Mamai");
			one.text.Add("Tokhtamysh");
			one.text.Add("Tokhta");
			one.text.Add("Tuda Mengu");
			one.text.Add("Nevryuya");
			one.text.Add("Kaidu");
			one.text.Add("Abaqa Khan");
			one.text.Add("Nogai Khan");
			one.text.Add("Kitbuqa");
			one.text.Add("Hulagu Khan");
			one.text.Add("Kadan");
			one.text.Add("Timur Qutlugh");
			one.text.Add("Arapsha");
			one.text.Add("Kaganbek");
			
			one.text.Add("Klaus Stоrtebekker");
			one.text.Add("Godek Michels");
			one.text.Add("Oldenburg");
			one.text.Add("Magister Wigbold");
			one.text.Add("William Aleyn");
			one.text.Add("Hennig Wichmann");
			one.text.Add("Baldassare Cossa");  
			one.text.Add("Alv Erlingsson");  
			one.text.Add("Eustace the Monk");  
			one.text.Add("Aruj");  
			one.text.Add("Khair ad Din");  
			
			one.text.Add("Walter Tyler");  
			one.text.Add("John Ball");  
			one.text.Add("Thomas Baker");  
			one.text.Add("John Jeffery");  
			one.text.Add("Robert Bowling");  
			one.text.Add("Jack Straw");  
			one.text.Add("John Uorv");  
			one.text.Add("John Battisford");  
			one.text.Add("Thomas Sampson");  
			one.text.Add("William Grindekobb");  
			one.text.Add("John Greystone");  
			one.text.Add("Jeffrey Cobb");  
			one.text.Add("John Hanchach");  
			one.text.Add("Roger Bacon");  
			
			one.text.Add("Yaroslav Yaroslavich");  
			one.text.Add("Yaroslav Vsevolodovich");  
			one.text.Add("Mikhail Vsevolodovich");  
			one.text.Add("Rostislav Mstislavich");  
			one.text.Add("Vladimir Rurikovich");  
			one.text.Add("Ingvar Yaroslavich");  
			one.text.Add("Vsevolod Chermnyy");  
			one.text.Add("Rurik Rostislavich");  
			one.text.Add("Roman Mstislavich");  
			one.text.Add("Svyatopolk Okayannyy");  
			
			one.text.Add("Bayazid");
			one.text.Add("Ibrahim");
			one.text.Add("Abdul-Khamid");
			one.text.Add("Abdul-Majid");
			one.text.Add("Abdul-Aziz");

			one.text.Add("Charles IV");
			one.text.Add("Philip V");
			one.text.Add("Hugo Magnus II");
			one.text.Add("Robert II");
			one.text.Add("Hugh Capet");
			one.text.Add("Charles");

			one.text.Add("Harthacnut");
			one.text.Add("Edwige");
			one.text.Add("Athelstan");
			one.text.Add("Ethelwerd");
			one.text.Add("William II");

			one.text.Add("Conrad III");
			one.text.Add("Otto III");
			one.text.Add("Gunther von Schwarzburg");
			one.text.Add("Philip Of Swabia");

			one.text.Add("Broddi");
			one.text.Add("Andott");
			one.text.Add("Galmar");
			one.text.Add("Gunnar");
			one.text.Add("Lot");

			// Indexes 345 and 346 close the row, bringing it to 347 entries.
			one.text.Add("aaaaaa");		
			one.text.Add("aaaaaa");
			
			
			// This is unit_name row 0. A new name keeps every existing index only if it goes at
			// the end, and it then has to be added at the end of all four rows. Inserting it in
			// the middle would renumber everything after it.
			unit_name.language.Add(one);
			
	
//=============================================================================

			// unit_name
			
			one = new ClassString();			
			
			// Row 1 mirrors row 0 position for position. Index 1 МОСКВА matches MOSCOW, 23 ПАРИЖ
			// matches PARIS and 136 РИМ matches ROME.
			one.text.Add("Игрок");
			
			one.text.Add("МОСКВА");
			one.text.Add("КИЕВ");
			one.text.Add("ВЛАДИМИР");
			one.text.Add("Псков");
			one.text.Add("Смоленск");
			one.text.Add("Иванград");
			one.text.Add("Бреста");
			one.text.Add("Копорск");
			one.text.Add("Выборг");
			one.text.Add("Избор");
			one.text.Add("Дербент");
			one.text.Add("Коломна");
			
			one.text.Add("АНКАРА");
			one.text.Add("ИСТАМБУЛ");	
			one.text.Add("Мармарис");
			one.text.Add("Битлис");
			one.text.Add("Фетхие");
			one.text.Add("Аланья");
			one.text.Add("Карс");
			one.text.Add("Аларахан");
			one.text.Add("Ортахисар");
			
			one.text.Add("ЛИОН");	
			one.text.Add("ПАРИЖ");	
			one.text.Add("Кулан");	
			one.text.Add("Амбуаз");	
			one.text.Add("Шинон");	
			one.text.Add("Лош");	
			one.text.Add("Риво");	
			one.text.Add("Шатонеф");		
			
			one.text.Add("ЛОНДОН");	
			one.text.Add("ЛИВЕРПУЛЬ");	
			one.text.Add("Корф");	
			one.text.Add("Лидс");	
			one.text.Add("Бодиам");	
			one.text.Add("Арундел");	
			one.text.Add("Рочестер");	
			one.text.Add("Бамбург");	
			
			one.text.Add("БЕРН");	
			one.text.Add("МЮНХЕН");	
			one.text.Add("Эльц");	
			one.text.Add("Гогенцоллерн");	
			one.text.Add("Браунфельс");	
			one.text.Add("Штольценфельс");	
			one.text.Add("Кохем");	
			one.text.Add("Шлоссбур");	
			
			one.text.Add("КРАКОВ");	
			one.text.Add("ВАРШАВА");	
			one.text.Add("Мальборк");	
			one.text.Add("Ксенж");	
			one.text.Add("Вавельский замок");	
			one.text.Add("Барбикан");	
			one.text.Add("Ольштын");	
			one.text.Add("Гриф");	
                      
			// This is index 54, the same position as HEDEBY in row 0.
			one.text.Add("ХЕДЕБЮ");
			
			one.text.Add("БИРКА");
			one.text.Add("Аггерсборг");
			one.text.Add("Боргеби");
			one.text.Add("Треллеборг");
			one.text.Add("Фюркат");
			
			one.text.Add("Иван Грозный");
			
			one.text.Add("Ярослав Мудрый");
			one.text.Add("Андрей Боголюбский");
			one.text.Add("Юрий Долгорукий");
			one.text.Add("Владимир Мономах");
			one.text.Add("Александр Невский");
			one.text.Add("Даниил Галицкий");
			one.text.Add("Довмонт Псковский");
			one.text.Add("Дмитрий Донской");

			one.text.Add("Владимир Храбрый");
			one.text.Add("Евпатий Коловрат");
			
			one.text.Add("Игорь Святославович");
			one.text.Add("Святослав Игоревич");
			

			one.text.Add("Осман");
			one.text.Add("Сулейман");
			one.text.Add("Орхан");
			one.text.Add("Мурад");
			one.text.Add("Шехзаде Баязид");
			one.text.Add("Муса Челеби");
			one.text.Add("Шехзаде Мехмед");
			one.text.Add("Селим");
			one.text.Add("Ахмед");
			one.text.Add("Шехзаде Мустафа");
			
			
			one.text.Add("Хлодвиг");
			one.text.Add("Бодон");
			one.text.Add("Бушар");
			one.text.Add("Жан");
			one.text.Add("Пьер де Вандом");
			one.text.Add("Людовик");
			one.text.Add("Фульк III Нерра");
			one.text.Add("Жоффруа II Мартел");
			one.text.Add("Бушар де Вандом");
			one.text.Add("Жан Духовник");
			
			one.text.Add("Генрих");
			one.text.Add("Чарльз");
			one.text.Add("Алвин");
			one.text.Add("Людовик");
			one.text.Add("Лютер");
			one.text.Add("Марвин");
			one.text.Add("Рональд");	
			one.text.Add("Джереми");
			one.text.Add("Франклин");
			one.text.Add("Колахан");
			
			one.text.Add("Генрих");
			one.text.Add("Шваленберг");
			one.text.Add("Винекинд");
			one.text.Add("Германн");
			one.text.Add("Штернберг");
			one.text.Add("Вальдек-Беркгеймских");
			one.text.Add("Пирмонтской");
			
			one.text.Add("Адольф");
			one.text.Add("Фридрих");
			one.text.Add("Георг");
			
			one.text.Add("Пржемысл");
			one.text.Add("Казимир Восстановитель");
			one.text.Add("Казими́р II Справедли́вый");
			one.text.Add("Каспрзики");
			one.text.Add("Квапински");
			one.text.Add("Клееберг");
			one.text.Add("Климески");
			one.text.Add("Кнолл-Ковнацки");
			one.text.Add("Арцишевский Христофор");
			one.text.Add("Бевзюк");
			
			one.text.Add("Рогнар");
			one.text.Add("Ролло");
			one.text.Add("Бьёрн");
			one.text.Add("Торстейн");
			one.text.Add("Эрик");
			one.text.Add("Флоки");
			one.text.Add("Хорик");
			one.text.Add("Борг");
			one.text.Add("Харальдсон");
			one.text.Add("Гунар");
			
			one.text.Add("Горные Бандиты");
			one.text.Add("Лесные Бандиты");
			one.text.Add("Грабители");
			

			
			// This is index 136, the start of the second run of places, matching ROME in row 0.
			one.text.Add("РИМ");	
			one.text.Add("КОНСТАНТИНОПОЛЬ");	
			one.text.Add("АЛЕКСАНДРИЯ");	
			one.text.Add("ИЕРУСАЛИМ");	
			one.text.Add("Замок Дель Ово");	
			one.text.Add("Замок Святого Ангела");	
			one.text.Add("Замок Нуово");	
			one.text.Add("Остия Антика");		
			one.text.Add("Состра");			
			one.text.Add("Наг Эль Хагар");	
			one.text.Add("Замок дель Монте");	
			one.text.Add("Замок Сант Э́льмо");			
			one.text.Add("Масада");		
			one.text.Add("Мигдаль Цедек");		
			
			one.text.Add("ПЕКИН");	
			one.text.Add("НАНКИН");	
			one.text.Add("ЧАНЪАНЬ");	
			one.text.Add("Пинъяо");	
			one.text.Add("Ваньпин");	
			one.text.Add("Цзяюйгуань");	
			one.text.Add("Дапин");	
			one.text.Add("Дяоюй");	
			one.text.Add("Дзонг Гьянгдзе");	
			one.text.Add("Тунг Чунг");	
			one.text.Add("Далянь");			
			
			one.text.Add("САРАЙ БАТУ");	
			one.text.Add("САРАЙ БЕРКЕ");	
			one.text.Add("УВЕК");	
			one.text.Add("Булгар");	
			one.text.Add("Хаджи Тархан");	
			one.text.Add("Бельджамен");	
			one.text.Add("Казань");	
			one.text.Add("Джукетау");	
			one.text.Add("Маджар");	
			one.text.Add("Нуриджан");	
			one.text.Add("Жайык");	
			one.text.Add("Сыгнак");	
			one.text.Add("Шареный Бугор");			
			
			one.text.Add("ИЗМИР");	
			one.text.Add("Мамуре");	
			one.text.Add("Ван");	
			one.text.Add("Сыгаджык");	
			one.text.Add("Шанлыурфа");	
			one.text.Add("Мардин");	
			one.text.Add("БУРСА");	
			one.text.Add("Невшехир");			
			
			one.text.Add("ГАМБУРГ");	
			one.text.Add("Гогенцоллерн");	
			one.text.Add("Вартбург");	
			one.text.Add("Гейдельбергский замок");	
			one.text.Add("Дрезденский замок");	
			one.text.Add("ДРЕЗДЕН");	
			one.text.Add("Альтенбург");	
			one.text.Add("Ланек");			
			
			one.text.Add("РЕН");	
			one.text.Add("Анжерский замок");	
			one.text.Add("Бенак");	
			one.text.Add("Шато-Гайар");	
			one.text.Add("Фуа");			
			one.text.Add("Роктайад");	
			one.text.Add("Куси");	
			one.text.Add("Ле-Бо");			
			
			one.text.Add("ЙОРК");		
			one.text.Add("Дуврский замок");				
			one.text.Add("Уорикский замок");		
			one.text.Add("Алник");	
			one.text.Add("Понтефракт");		
			one.text.Add("Данстанборо");	
			one.text.Add("Уоркуэрт");					
			

			one.text.Add("Ноннебаккен");				
			one.text.Add("Хохбург");				
			
			one.text.Add("БЕРГЕН");		
			one.text.Add("Торсбург");				
			one.text.Add("Бульверкет");				
			one.text.Add("Экеторп");							
			
			one.text.Add("ХОРТЕН");				
			one.text.Add("БРОА");				
			
			one.text.Add("Азарв");				
			one.text.Add("Алаборг");				
			one.text.Add("Аллеберг");		
			one.text.Add("Блесанерг");				
			one.text.Add("Вальдрес");	
			one.text.Add("Можайск");			
			one.text.Add("Серпух");				
			one.text.Add("Орешек");				
			one.text.Add("Корела");				
			one.text.Add("Полтава");	
			one.text.Add("НОВГОРОД");							
			
			
			// These are indexes 224 and 225, matching village and Port in row 0.
			one.text.Add("деревня");				
			one.text.Add("Порт");							
			
			one.text.Add("Степные разбойники");		

			// Indexes 227 to 229 hold the same text as in row 0, which keeps the lords from 230
			// aligned.
			one.text.Add("aaaaaa");		
			one.text.Add("aaaaaa");		
			one.text.Add("aaaaaa");				
			
			
			one.text.Add("Алексей III Ангел");
			one.text.Add("Апокавк Алексей");
			one.text.Add("Джованни Джустиниани");
			one.text.Add("Рожер де Флор");
			one.text.Add("Алексей Стратигопул");
			one.text.Add("Алексей I Комнин");
			one.text.Add("Татикий");
			one.text.Add("Григорий Пакуриан");
			one.text.Add("Никифор Вриенний ");
			one.text.Add("Василий II Болгаробойца");
			one.text.Add("Варда Фока");
			one.text.Add("Иоанн I Цимисхий");
			one.text.Add("Варда Склир");
			one.text.Add("Никифор II Фока");
			one.text.Add("Ираклий");
			one.text.Add("Юстин II");
			one.text.Add("Флавий Маврикий");
			one.text.Add("Велизарий");
			one.text.Add("Юстиниан I");
			one.text.Add("Нарсес");

			one.text.Add("Дуань-цзун");
			one.text.Add("Ли-цзун");
			one.text.Add("Чжао Бин");
			one.text.Add("Гун-цзун");
			one.text.Add("Ду-цзун");
			one.text.Add("Нин-цзун");
			one.text.Add("Гуан-цзун");
			one.text.Add("Сяо-цзун");
			one.text.Add("Гао-цзун");
			one.text.Add("Цинь-цзун");
			one.text.Add("Хуэй-цзун");
			one.text.Add("Чжэ-цзун");
			one.text.Add("Шэнь-цзун");
			one.text.Add("Жэнь-цзун");
			one.text.Add("Чжэнь-цзун");
			one.text.Add("Тай-цзун");
			one.text.Add("Тай-цзу");
			one.text.Add("Ин-цзун");
			one.text.Add("У-цзун");
			one.text.Add("Чэн-цзун");

			one.text.Add("Узбек-хан");
			one.text.Add("Мамай");
			one.text.Add("Тохтамыш");
			one.text.Add("Тохта");
			one.text.Add("Туда-Менгу");
			one.text.Add("Неврюй");
			one.text.Add("Хайду");
			one.text.Add("Абака-хан");
			one.text.Add("Хан Ногай");
			one.text.Add("Китбука");
			one.text.Add("Хулагу");
			one.text.Add("Кадан");
			one.text.Add("Тимур Кутлуг");
			one.text.Add("Арапша");
			one.text.Add("Каганбек");

			one.text.Add("Клаус Штёртебекер");
			one.text.Add("Годеке Михельс");
			one.text.Add("Ольденбургский");
			one.text.Add("Магистр Вигболд");
			one.text.Add("Уильям Элейн");
			one.text.Add("Хенниг Вичманн");
			one.text.Add("Бальтазар Косса");
			one.text.Add("Альв Эрлингссон");
			one.text.Add("Монах Юстас");
			one.text.Add("Арудж");
			one.text.Add("Хайр‑ад‑Дин");

			one.text.Add("Уолтер Тайлер");
			one.text.Add("Джон Болл");
			one.text.Add("Томас Бэйкер");
			one.text.Add("Джон Джеффри");
			one.text.Add("Роберт Беллинг");
			one.text.Add("Джек Строу");
			one.text.Add("Джон Уорв");
			one.text.Add("Джон Баттисфорд");
			one.text.Add("Томас Сэмпсон");
			one.text.Add("Уильям Гриндекобб");
			one.text.Add("Джон Грейстон");
			one.text.Add("Джеффри Кобб");
			one.text.Add("Джон Ханчач");
			one.text.Add("Роджер Бэкон");

			one.text.Add("Ярослав Ярославич");
			one.text.Add("Ярослав Всеволодович");
			one.text.Add("Михаил Всеволодович");
			one.text.Add("Ростислав Мстиславич");
			one.text.Add("Владимир Рюрикович");
			one.text.Add("Ингварь Ярославич");
			one.text.Add("Всеволод Чермный");
			one.text.Add("Рюрик Ростиславич");
			one.text.Add("Роман Мстиславич");
			one.text.Add("Святополк Окаянный");

			one.text.Add("Баязид");
			one.text.Add("Ибрагим");
			one.text.Add("Абдул-Хамид");
			one.text.Add("Абдул-Меджид");
			one.text.Add("Абдул-Азиз");

			one.text.Add("Карл IV");
			one.text.Add("Филипп V");
			one.text.Add("Гуго (II) Магнус");
			one.text.Add("Роберт II");
			one.text.Add("Гуго Капет");
			one.text.Add("Карл");

			one.text.Add("Хардекнуд");
			one.text.Add("Эдвиг");
			one.text.Add("Этельстан");
			one.text.Add("Этельвирд");
			one.text.Add("Вильгельм II");

			one.text.Add("Конрад III");
			one.text.Add("Оттон III");
			one.text.Add("Гюнтер фон Шварцбург");
			one.text.Add("Филипп Швабский");

			one.text.Add("Бродд");
			one.text.Add("Андотт");
			one.text.Add("Галмар");
			one.text.Add("Гуннар");
			one.text.Add("Льот");

			one.text.Add("aaaaaa");
			one.text.Add("aaaaaa");
			
			
			// This is unit_name row 1, also 347 entries.
			unit_name.language.Add(one);						
			
			
//=============================================================================

			// unit_name
			
			one = new ClassString();			
			
 			// Rows 2 and 3 copy row 0 entry for entry, so the language values 2 and 3 show the
 			// same names as row 0.
 			one.text.Add("Player");
			
			one.text.Add("MOSCOW");
			one.text.Add("KIEV");
			one.text.Add("VLADIMIR");
			one.text.Add("Pskov");
			one.text.Add("Smolensk");
			one.text.Add("Ivangrad");
			one.text.Add("Bresta");
			one.text.Add("Koporsk");
			one.text.Add("Viborg");
			one.text.Add("Izbor");
			one.text.Add("Derbent");
			one.text.Add("Kolomna");
			
			one.text.Add("ANKARA");
			one.text.Add("ISTANBUL");	
			one.text.Add("Marmaris");
			one.text.Add("Bitlis");
			one.text.Add("Fethiye");
			one.text.Add("Alanya");
			one.text.Add("Kars");
			one.text.Add("Alarahan");
			one.text.Add("Ortahisar");
			
			one.text.Add("LION");	
			one.text.Add("PARIS");	
			one.text.Add("Culan");	
			one.text.Add("Amboise");	
			one.text.Add("Chinon");	
			one.text.Add("Loches");	
			one.text.Add("Rivau");	
			one.text.Add("Chateauneuf");		
			
			one.text.Add("LONDON");	
			one.text.Add("LIVERPOOL");	
			one.text.Add("Corfe");	
			one.text.Add("Leeds");	
			one.text.Add("Bodiam");	
			one.text.Add("Arundel");	
			one.text.Add("Rochester");	
			one.text.Add("Bamburgh");	
			
			one.text.Add("BERNE");	
			one.text.Add("MUNICH");	
			one.text.Add("Elz");	
			one.text.Add("Hohenzollern");	
			one.text.Add("Braunfels");	
			one.text.Add("Stolzenfels");	
			one.text.Add("Cochem");	
			one.text.Add("SchlossBurg");	
			
			one.text.Add("KRAKOW");	
			one.text.Add("WARSAW");	
			one.text.Add("Malbork");	
			one.text.Add("Ksiaz");	
			one.text.Add("WawelRoyal");	
			one.text.Add("Barbican");	
			one.text.Add("Olsztyn");	
			one.text.Add("Gryf");	
			
			
			one.text.Add("HEDEBY");
			
			one.text.Add("BIRKA");
			one.text.Add("Aggersborg");
			one.text.Add("Borgeby");
			one.text.Add("Trelleborg");
			one.text.Add("Fyrkat");
			
			one.text.Add("Ivan Grozny");
			
			one.text.Add("Yaroslav Mudry");
			one.text.Add("Andrey Bogolyubsky");
			one.text.Add("Yuri Dolgoruky");
			one.text.Add("Vladimir Monomakh");
			one.text.Add("Alexander Nevsky");
			one.text.Add("Daniil Galitsky");
			one.text.Add("Dovmont Pskovsky");
			one.text.Add("Dmitry Donskoy");

			one.text.Add("Vladimir  Khrabry");
			one.text.Add("Yevpaty Kolovrat");
			
			one.text.Add("Igor Svyatoslavich");
			one.text.Add("Svyatoslav Igorevich");
			

			one.text.Add("Osman");
			one.text.Add("Suleman");
			one.text.Add("Orkhan");
			one.text.Add("Murad");
			one.text.Add("Sehzade Bayazid");
			one.text.Add("Musa Chelebi");
			one.text.Add("Sehzade Mekhmed");
			one.text.Add("Selim");
			one.text.Add("Akhmed");
			one.text.Add("Sehzade Mustafa");
			
			
			one.text.Add("Hlodvig");
			one.text.Add("Bodon");
			one.text.Add("Bushar");
			one.text.Add("Zhan");
			one.text.Add("Pyer de Vandom");
			one.text.Add("Lyudovik");
			one.text.Add("Fulk Nerra");
			one.text.Add("Zhoffrua Martel");
			one.text.Add("Bushar de Vandom");
			one.text.Add("Zhan Dukhovnik");
			
			one.text.Add("Genrikh");
			one.text.Add("Charlz");
			one.text.Add("Alvin");
			one.text.Add("Lyudovik");
			one.text.Add("Lyuter");
			one.text.Add("Marvin");
			one.text.Add("Ronald");	
			one.text.Add("Dzheremi");
			one.text.Add("Franklin");
			one.text.Add("Kollakhan");
			
			one.text.Add("Genrikh");
			one.text.Add("Shvalenberg");
			one.text.Add("Vinekind");
			one.text.Add("Germann");
			one.text.Add("Shternberg");
			one.text.Add("Berkgeymskikh");
			one.text.Add("Pirmontskoy");
			
			one.text.Add("Adolf");
			one.text.Add("Fridrikh");
			one.text.Add("Georg");
			
			one.text.Add("Przhemysl");
			one.text.Add("Kazimir Vosstanovitel");
			one.text.Add("Kazimir Spravedlivy");
			one.text.Add("Kasprzycki");
			one.text.Add("Kwapinski");
			one.text.Add("Kleeberg");
			one.text.Add("Klimecki");
			one.text.Add("Knoll-Kownacki");
			one.text.Add("Artsishevsky Khristofor");
			one.text.Add("Bewziuk");
			
			one.text.Add("Rognar");
			one.text.Add("Rollo");
			one.text.Add("Byern");
			one.text.Add("Thorstein");
			one.text.Add("Eyrik");
			one.text.Add("Floki");
			one.text.Add("Khorik");
			one.text.Add("Borg");
			one.text.Add("Kharaldson");
			one.text.Add("Gunnar");
			
			one.text.Add("Mountain Bandits");
			one.text.Add("Forest Bandits");
			one.text.Add("Robbers");
			

			
			one.text.Add("ROME");	
			one.text.Add("CONSTANTINOPLE");	
			one.text.Add("ALEXANDRIA");	
			one.text.Add("JERUSALEM");	
			one.text.Add("Castel del Ovo");	
			one.text.Add("Castle of the Holy Angel");	
			one.text.Add("Castel Nuovo");	
			one.text.Add("Ostia Antica");		
			one.text.Add("Sostra");			
			one.text.Add("Nag El Hagar");	
			one.text.Add("Castel del Monte");	
			one.text.Add("Castel Sant'Elmo");			
			one.text.Add("Masada");		
			one.text.Add("Migdal Tzedek");		
			
			one.text.Add("BEIJING");	
			one.text.Add("NANJING");	
			one.text.Add("CHANGAN");	
			one.text.Add("Pingyao");	
			one.text.Add("Wanping");	
			one.text.Add("Jiayuguan");	
			one.text.Add("Daping");	
			one.text.Add("Diaoyu");	
			one.text.Add("Gyangze Dzong");	
			one.text.Add("Tung Chung");	
			one.text.Add("Dalian");			
			
			one.text.Add("SARAI BATU");	
			one.text.Add("SARAI BERKE");	
			one.text.Add("UVEK");	
			one.text.Add("Bulgar");	
			one.text.Add("Xacitarxan");	
			one.text.Add("Beldzhamen");	
			one.text.Add("Kazan");	
			one.text.Add("Juketau");	
			one.text.Add("Majar");	
			one.text.Add("Nuridzhan");	
			one.text.Add("Zhaiyk");	
			one.text.Add("Sygnak");	
			one.text.Add("Sharen Hillock");			
			
			one.text.Add("IZMIR");	
			one.text.Add("Mamure");	
			one.text.Add("Van");	
			one.text.Add("Sygadzhyk");	
			one.text.Add("Sanliurfa");	
			one.text.Add("Mardin");	
			one.text.Add("BURSA");	
			one.text.Add("Nevsehir");			
			
			one.text.Add("HAMBURG");	
			one.text.Add("Hohenzollern");	
			one.text.Add("Wartburg");	
			one.text.Add("Heidelberger Schloss");	
			one.text.Add("Dresdner Schloss");	
			one.text.Add("DRESDEN");	
			one.text.Add("Altenburg");	
			one.text.Add("Lahneck");			
			
			one.text.Add("RENNES");	
			one.text.Add("Chateau d'Angers");	
			one.text.Add("Beynac");	
			one.text.Add("Chateau Gaillard");	
			one.text.Add("Le chateau de Foix");			
			one.text.Add("Roquetaillade");	
			one.text.Add("Coucy");	
			one.text.Add("Chateau des Baux");			
			
			one.text.Add("YORK");		
			one.text.Add("Dover Castle");				
			one.text.Add("Warwick Castle");		
			one.text.Add("Alnwick");	
			one.text.Add("Pontefract");		
			one.text.Add("Dunstanburgh");	
			one.text.Add("Warkworth");					
			
			
			one.text.Add("Nonnebakken");				
			one.text.Add("Hohburg");				
			
			one.text.Add("BERGEN");		
			one.text.Add("Torsburg");				
			one.text.Add("Bulverket");				
			one.text.Add("Eketorp");							
			
			one.text.Add("HORTEN");				
			one.text.Add("BROA");				
			
			one.text.Add("Azarv");				
			one.text.Add("Alaborg");				
			one.text.Add("Alleberg");		
			one.text.Add("Blesanerg");				
			one.text.Add("Valdres");	
			one.text.Add("Mozhaysk");			
			one.text.Add("Serpukh");				
			one.text.Add("Oreshek");				
			one.text.Add("Korela");				
			one.text.Add("Poltava");	
			one.text.Add("NOVGOROD");							
			
			
			one.text.Add("village");				
			one.text.Add("Port");							
			
			one.text.Add("Steppe bandits");		

			one.text.Add("aaaaaa");		
			one.text.Add("aaaaaa");		
			one.text.Add("aaaaaa");		
			
			
			
			one.text.Add("Alexios III Angelos");
			one.text.Add("Alexios Apokaukos");
			one.text.Add("Giovanni Giustiniani");
			one.text.Add("Roger de Flor");
			one.text.Add("Alexios Strategopoulos");
			one.text.Add("Alexios I Komnenos");
			one.text.Add("Taticius");
			one.text.Add("Gregory Pakourianos");
			one.text.Add("Nikephoros Bryennios");
			one.text.Add("Basil II");
			one.text.Add("Bardas Phokas");
			one.text.Add("John I Tzimiskes");
			one.text.Add("Bardas Skleros");
			one.text.Add("Nikephoros II Phokas");
			one.text.Add("Heraclius");
			one.text.Add("Justin II");
			one.text.Add("Flavius Mauricius");
			one.text.Add("Belisarius");
			one.text.Add("Justinian I");
			one.text.Add("Narses");

			one.text.Add("Duan-tsung");
			one.text.Add("Li-tsung");
			one.text.Add("Zhao Bing");
			one.text.Add("Gun-tsung");
			one.text.Add("Doo-tsung");
			one.text.Add("Ning-tsung");
			one.text.Add("Kuang-tsung");
			one.text.Add("Hsiao-tsung");
			one.text.Add("Kao-tsung");
			one.text.Add("Chin-tsung");
			one.text.Add("Hui-tsung");
			one.text.Add("Jae-tsung");
			one.text.Add("Shen-tsung");
			one.text.Add("Jen-tsung");
			one.text.Add("Chen-tsung");
			one.text.Add("Tai-tsung");
			one.text.Add("Taizu");
			one.text.Add("Ying-tsung");
			one.text.Add("U-tsung");
			one.text.Add("Cheng-tsung");
			
			one.text.Add("Usbek Khan");
			one.text.Add("Mamai");
			one.text.Add("Tokhtamysh");
			one.text.Add("Tokhta");
			one.text.Add("Tuda Mengu");
			one.text.Add("Nevryuya");
			one.text.Add("Kaidu");
			one.text.Add("Abaqa Khan");
			one.text.Add("Nogai Khan");
			one.text.Add("Kitbuqa");
			one.text.Add("Hulagu Khan");
			one.text.Add("Kadan");
			one.text.Add("Timur Qutlugh");
			one.text.Add("Arapsha");
			one.text.Add("Kaganbek");
			
			one.text.Add("Klaus Stоrtebekker");
			one.text.Add("Godek Michels");
			one.text.Add("Oldenburg");
			one.text.Add("Magister Wigbold");
			one.text.Add("William Aleyn");
			one.text.Add("Hennig Wichmann");
			one.text.Add("Baldassare Cossa");  
			one.text.Add("Alv Erlingsson");  
			one.text.Add("Eustace the Monk");  
			one.text.Add("Aruj");  
			one.text.Add("Khair ad Din");  
			
			one.text.Add("Walter Tyler");  
			one.text.Add("John Ball");  
			one.text.Add("Thomas Baker");  
			one.text.Add("John Jeffery");  
			one.text.Add("Robert Bowling");  
			one.text.Add("Jack Straw");  
			one.text.Add("John Uorv");  
			one.text.Add("John Battisford");  
			one.text.Add("Thomas Sampson");  
			one.text.Add("William Grindekobb");  
			one.text.Add("John Greystone");  
			one.text.Add("Jeffrey Cobb");  
			one.text.Add("John Hanchach");  
			one.text.Add("Roger Bacon");  
			
			one.text.Add("Yaroslav Yaroslavich");  
			one.text.Add("Yaroslav Vsevolodovich");  
			one.text.Add("Mikhail Vsevolodovich");  
			one.text.Add("Rostislav Mstislavich");  
			one.text.Add("Vladimir Rurikovich");  
			one.text.Add("Ingvar Yaroslavich");  
			one.text.Add("Vsevolod Chermnyy");  
			one.text.Add("Rurik Rostislavich");  
			one.text.Add("Roman Mstislavich");  
			one.text.Add("Svyatopolk Okayannyy");  
			
			one.text.Add("Bayazid");
			one.text.Add("Ibrahim");
			one.text.Add("Abdul-Khamid");
			one.text.Add("Abdul-Majid");
			one.text.Add("Abdul-Aziz");

			one.text.Add("Charles IV");
			one.text.Add("Philip V");
			one.text.Add("Hugo Magnus II");
			one.text.Add("Robert II");
			one.text.Add("Hugh Capet");
			one.text.Add("Charles");

			one.text.Add("Harthacnut");
			one.text.Add("Edwige");
			one.text.Add("Athelstan");
			one.text.Add("Ethelwerd");
			one.text.Add("William II");

			one.text.Add("Conrad III");
			one.text.Add("Otto III");
			one.text.Add("Gunther von Schwarzburg");
			one.text.Add("Philip Of Swabia");

			one.text.Add("Broddi");
			one.text.Add("Andott");
			one.text.Add("Galmar");
			one.text.Add("Gunnar");
			one.text.Add("Lot");

			one.text.Add("aaaaaa");		
			one.text.Add("aaaaaa");


			
			// This is unit_name row 2.
			unit_name.language.Add(one);

//=============================================================================

			// unit_name
			
			one = new ClassString();			
			
			one.text.Add("Player");
			
			one.text.Add("MOSCOW");
			one.text.Add("KIEV");
			one.text.Add("VLADIMIR");
			one.text.Add("Pskov");
			one.text.Add("Smolensk");
			one.text.Add("Ivangrad");
			one.text.Add("Bresta");
			one.text.Add("Koporsk");
			one.text.Add("Viborg");
			one.text.Add("Izbor");
			one.text.Add("Derbent");
			one.text.Add("Kolomna");
			
			one.text.Add("ANKARA");
			one.text.Add("ISTANBUL");	
			one.text.Add("Marmaris");
			one.text.Add("Bitlis");
			one.text.Add("Fethiye");
			one.text.Add("Alanya");
			one.text.Add("Kars");
			one.text.Add("Alarahan");
			one.text.Add("Ortahisar");
			
			one.text.Add("LION");	
			one.text.Add("PARIS");	
			one.text.Add("Culan");	
			one.text.Add("Amboise");	
			one.text.Add("Chinon");	
			one.text.Add("Loches");	
			one.text.Add("Rivau");	
			one.text.Add("Chateauneuf");		
			
			one.text.Add("LONDON");	
			one.text.Add("LIVERPOOL");	
			one.text.Add("Corfe");	
			one.text.Add("Leeds");	
			one.text.Add("Bodiam");	
			one.text.Add("Arundel");	
			one.text.Add("Rochester");	
			one.text.Add("Bamburgh");	
			
			one.text.Add("BERNE");	
			one.text.Add("MUNICH");	
			one.text.Add("Elz");	
			one.text.Add("Hohenzollern");	
			one.text.Add("Braunfels");	
			one.text.Add("Stolzenfels");	
			one.text.Add("Cochem");	
			one.text.Add("SchlossBurg");	
			
			one.text.Add("KRAKOW");	
			one.text.Add("WARSAW");	
			one.text.Add("Malbork");	
			one.text.Add("Ksiaz");	
			one.text.Add("WawelRoyal");	
			one.text.Add("Barbican");	
			one.text.Add("Olsztyn");	
			one.text.Add("Gryf");	
			
			
			one.text.Add("HEDEBY");
			
			one.text.Add("BIRKA");
			one.text.Add("Aggersborg");
			one.text.Add("Borgeby");
			one.text.Add("Trelleborg");
			one.text.Add("Fyrkat");
			
			one.text.Add("Ivan Grozny");
			
			one.text.Add("Yaroslav Mudry");
			one.text.Add("Andrey Bogolyubsky");
			one.text.Add("Yuri Dolgoruky");
			one.text.Add("Vladimir Monomakh");
			one.text.Add("Alexander Nevsky");
			one.text.Add("Daniil Galitsky");
			one.text.Add("Dovmont Pskovsky");
			one.text.Add("Dmitry Donskoy");

			one.text.Add("Vladimir  Khrabry");
			one.text.Add("Yevpaty Kolovrat");
			
			one.text.Add("Igor Svyatoslavich");
			one.text.Add("Svyatoslav Igorevich");
			

			one.text.Add("Osman");
			one.text.Add("Suleman");
			one.text.Add("Orkhan");
			one.text.Add("Murad");
			one.text.Add("Sehzade Bayazid");
			one.text.Add("Musa Chelebi");
			one.text.Add("Sehzade Mekhmed");
			one.text.Add("Selim");
			one.text.Add("Akhmed");
			one.text.Add("Sehzade Mustafa");
			
			
			one.text.Add("Hlodvig");
			one.text.Add("Bodon");
			one.text.Add("Bushar");
			one.text.Add("Zhan");
			one.text.Add("Pyer de Vandom");
			one.text.Add("Lyudovik");
			one.text.Add("Fulk Nerra");
			one.text.Add("Zhoffrua Martel");
			one.text.Add("Bushar de Vandom");
			one.text.Add("Zhan Dukhovnik");
			
			one.text.Add("Genrikh");
			one.text.Add("Charlz");
			one.text.Add("Alvin");
			one.text.Add("Lyudovik");
			one.text.Add("Lyuter");
			one.text.Add("Marvin");
			one.text.Add("Ronald");	
			one.text.Add("Dzheremi");
			one.text.Add("Franklin");
			one.text.Add("Kollakhan");
			
			one.text.Add("Genrikh");
			one.text.Add("Shvalenberg");
			one.text.Add("Vinekind");
			one.text.Add("Germann");
			one.text.Add("Shternberg");
			one.text.Add("Berkgeymskikh");
			one.text.Add("Pirmontskoy");
			
			one.text.Add("Adolf");
			one.text.Add("Fridrikh");
			one.text.Add("Georg");
			
			one.text.Add("Przhemysl");
			one.text.Add("Kazimir Vosstanovitel");
			one.text.Add("Kazimir Spravedlivy");
			one.text.Add("Kasprzycki");
			one.text.Add("Kwapinski");
			one.text.Add("Kleeberg");
			one.text.Add("Klimecki");
			one.text.Add("Knoll-Kownacki");
			one.text.Add("Artsishevsky Khristofor");
			one.text.Add("Bewziuk");
			
			one.text.Add("Rognar");
			one.text.Add("Rollo");
			one.text.Add("Byern");
			one.text.Add("Thorstein");
			one.text.Add("Eyrik");
			one.text.Add("Floki");
			one.text.Add("Khorik");
			one.text.Add("Borg");
			one.text.Add("Kharaldson");
			one.text.Add("Gunnar");
			
			one.text.Add("Mountain Bandits");
			one.text.Add("Forest Bandits");
			one.text.Add("Robbers");
			

			
			one.text.Add("ROME");	
			one.text.Add("CONSTANTINOPLE");	
			one.text.Add("ALEXANDRIA");	
			one.text.Add("JERUSALEM");	
			one.text.Add("Castel del Ovo");	
			one.text.Add("Castle of the Holy Angel");	
			one.text.Add("Castel Nuovo");	
			one.text.Add("Ostia Antica");		
			one.text.Add("Sostra");			
			one.text.Add("Nag El Hagar");	
			one.text.Add("Castel del Monte");	
			one.text.Add("Castel Sant'Elmo");			
			one.text.Add("Masada");		
			one.text.Add("Migdal Tzedek");		
			
			one.text.Add("BEIJING");	
			one.text.Add("NANJING");	
			one.text.Add("CHANGAN");	
			one.text.Add("Pingyao");	
			one.text.Add("Wanping");	
			one.text.Add("Jiayuguan");	
			one.text.Add("Daping");	
			one.text.Add("Diaoyu");	
			one.text.Add("Gyangze Dzong");	
			one.text.Add("Tung Chung");	
			one.text.Add("Dalian");			
			
			one.text.Add("SARAI BATU");	
			one.text.Add("SARAI BERKE");	
			one.text.Add("UVEK");	
			one.text.Add("Bulgar");	
			one.text.Add("Xacitarxan");	
			one.text.Add("Beldzhamen");	
			one.text.Add("Kazan");	
			one.text.Add("Juketau");	
			one.text.Add("Majar");	
			one.text.Add("Nuridzhan");	
			one.text.Add("Zhaiyk");	
			one.text.Add("Sygnak");	
			one.text.Add("Sharen Hillock");			
			
			one.text.Add("IZMIR");	
			one.text.Add("Mamure");	
			one.text.Add("Van");	
			one.text.Add("Sygadzhyk");	
			one.text.Add("Sanliurfa");	
			one.text.Add("Mardin");	
			one.text.Add("BURSA");	
			one.text.Add("Nevsehir");			
			
			one.text.Add("HAMBURG");	
			one.text.Add("Hohenzollern");	
			one.text.Add("Wartburg");	
			one.text.Add("Heidelberger Schloss");	
			one.text.Add("Dresdner Schloss");	
			one.text.Add("DRESDEN");	
			one.text.Add("Altenburg");	
			one.text.Add("Lahneck");			
			
			one.text.Add("RENNES");	
			one.text.Add("Chateau d'Angers");	
			one.text.Add("Beynac");	
			one.text.Add("Chateau Gaillard");	
			one.text.Add("Le chateau de Foix");			
			one.text.Add("Roquetaillade");	
			one.text.Add("Coucy");	
			one.text.Add("Chateau des Baux");			
			
			one.text.Add("YORK");		
			one.text.Add("Dover Castle");				
			one.text.Add("Warwick Castle");		
			one.text.Add("Alnwick");	
			one.text.Add("Pontefract");		
			one.text.Add("Dunstanburgh");	
			one.text.Add("Warkworth");					
			
			
			one.text.Add("Nonnebakken");				
			one.text.Add("Hohburg");				
			
			one.text.Add("BERGEN");		
			one.text.Add("Torsburg");				
			one.text.Add("Bulverket");				
			one.text.Add("Eketorp");							
			
			one.text.Add("HORTEN");				
			one.text.Add("BROA");				
			
			one.text.Add("Azarv");				
			one.text.Add("Alaborg");				
			one.text.Add("Alleberg");		
			one.text.Add("Blesanerg");				
			one.text.Add("Valdres");	
			one.text.Add("Mozhaysk");			
			one.text.Add("Serpukh");				
			one.text.Add("Oreshek");				
			one.text.Add("Korela");				
			one.text.Add("Poltava");	
			one.text.Add("NOVGOROD");							
			
			
			one.text.Add("village");				
			one.text.Add("Port");							
			
			one.text.Add("Steppe bandits");		

			one.text.Add("aaaaaa");		
			one.text.Add("aaaaaa");		
			one.text.Add("aaaaaa");		
			
			
			
			one.text.Add("Alexios III Angelos");
			one.text.Add("Alexios Apokaukos");
			one.text.Add("Giovanni Giustiniani");
			one.text.Add("Roger de Flor");
			one.text.Add("Alexios Strategopoulos");
			one.text.Add("Alexios I Komnenos");
			one.text.Add("Taticius");
			one.text.Add("Gregory Pakourianos");
			one.text.Add("Nikephoros Bryennios");
			one.text.Add("Basil II");
			one.text.Add("Bardas Phokas");
			one.text.Add("John I Tzimiskes");
			one.text.Add("Bardas Skleros");
			one.text.Add("Nikephoros II Phokas");
			one.text.Add("Heraclius");
			one.text.Add("Justin II");
			one.text.Add("Flavius Mauricius");
			one.text.Add("Belisarius");
			one.text.Add("Justinian I");
			one.text.Add("Narses");

			one.text.Add("Duan-tsung");
			one.text.Add("Li-tsung");
			one.text.Add("Zhao Bing");
			one.text.Add("Gun-tsung");
			one.text.Add("Doo-tsung");
			one.text.Add("Ning-tsung");
			one.text.Add("Kuang-tsung");
			one.text.Add("Hsiao-tsung");
			one.text.Add("Kao-tsung");
			one.text.Add("Chin-tsung");
			one.text.Add("Hui-tsung");
			one.text.Add("Jae-tsung");
			one.text.Add("Shen-tsung");
			one.text.Add("Jen-tsung");
			one.text.Add("Chen-tsung");
			one.text.Add("Tai-tsung");
			one.text.Add("Taizu");
			one.text.Add("Ying-tsung");
			one.text.Add("U-tsung");
			one.text.Add("Cheng-tsung");
			
			one.text.Add("Usbek Khan");
			one.text.Add("Mamai");
			one.text.Add("Tokhtamysh");
			one.text.Add("Tokhta");
			one.text.Add("Tuda Mengu");
			one.text.Add("Nevryuya");
			one.text.Add("Kaidu");
			one.text.Add("Abaqa Khan");
			one.text.Add("Nogai Khan");
			one.text.Add("Kitbuqa");
			one.text.Add("Hulagu Khan");
			one.text.Add("Kadan");
			one.text.Add("Timur Qutlugh");
			one.text.Add("Arapsha");
			one.text.Add("Kaganbek");
			
			one.text.Add("Klaus Stоrtebekker");
			one.text.Add("Godek Michels");
			one.text.Add("Oldenburg");
			one.text.Add("Magister Wigbold");
			one.text.Add("William Aleyn");
			one.text.Add("Hennig Wichmann");
			one.text.Add("Baldassare Cossa");  
			one.text.Add("Alv Erlingsson");  
			one.text.Add("Eustace the Monk");  
			one.text.Add("Aruj");  
			one.text.Add("Khair ad Din");  
			
			one.text.Add("Walter Tyler");  
			one.text.Add("John Ball");  
			one.text.Add("Thomas Baker");  
			one.text.Add("John Jeffery");  
			one.text.Add("Robert Bowling");  
			one.text.Add("Jack Straw");  
			one.text.Add("John Uorv");  
			one.text.Add("John Battisford");  
			one.text.Add("Thomas Sampson");  
			one.text.Add("William Grindekobb");  
			one.text.Add("John Greystone");  
			one.text.Add("Jeffrey Cobb");  
			one.text.Add("John Hanchach");  
			one.text.Add("Roger Bacon");  
			
			one.text.Add("Yaroslav Yaroslavich");  
			one.text.Add("Yaroslav Vsevolodovich");  
			one.text.Add("Mikhail Vsevolodovich");  
			one.text.Add("Rostislav Mstislavich");  
			one.text.Add("Vladimir Rurikovich");  
			one.text.Add("Ingvar Yaroslavich");  
			one.text.Add("Vsevolod Chermnyy");  
			one.text.Add("Rurik Rostislavich");  
			one.text.Add("Roman Mstislavich");  
			one.text.Add("Svyatopolk Okayannyy");  
			
			one.text.Add("Bayazid");
			one.text.Add("Ibrahim");
			one.text.Add("Abdul-Khamid");
			one.text.Add("Abdul-Majid");
			one.text.Add("Abdul-Aziz");

			one.text.Add("Charles IV");
			one.text.Add("Philip V");
			one.text.Add("Hugo Magnus II");
			one.text.Add("Robert II");
			one.text.Add("Hugh Capet");
			one.text.Add("Charles");

			one.text.Add("Harthacnut");
			one.text.Add("Edwige");
			one.text.Add("Athelstan");
			one.text.Add("Ethelwerd");
			one.text.Add("William II");

			one.text.Add("Conrad III");
			one.text.Add("Otto III");
			one.text.Add("Gunther von Schwarzburg");
			one.text.Add("Philip Of Swabia");

			one.text.Add("Broddi");
			one.text.Add("Andott");
			one.text.Add("Galmar");
			one.text.Add("Gunnar");
			one.text.Add("Lot");

			one.text.Add("aaaaaa");		
			one.text.Add("aaaaaa");


			
			// This is row 3. All four unit_name rows hold 347 entries with matching positions.
			unit_name.language.Add(one);

//=============================================================================
			
			// unit_type
			
			one = new ClassString();
			
			// Index 0 is Recruit. Indexes 1 to 3 are swordsman, spearman and archer, 4 to 6 the
			// Expert ranks and 7 to 9 the Elite ranks of the same three, in the same order. So
			// each rank step adds 3: Spearman 2, Spearman Expert 5, Spearman Elite 8.
			one.text.Add("Recruit");
			one.text.Add("Swordsman");
			one.text.Add("Spearman");
			one.text.Add("Archer");
			one.text.Add("Swordsman Expert");
			one.text.Add("Spearman Expert");
			one.text.Add("Archer Expert");
			one.text.Add("Swordsman Elite");
			one.text.Add("Spearman Elite");
			one.text.Add("Archer Elite");
			// Indexes 10 to 18 repeat the 1 to 9 pattern with Knight added, offset by 9. For
			// example, Knight Spearman is 2 + 9 = 11, and Knight Spearman Elite is 8 + 9 = 17.
			one.text.Add("Knight Swordsman");
			one.text.Add("Knight Spearman");
			one.text.Add("Knight Archer");
			one.text.Add("Knight Swordsman Expert");
			one.text.Add("Knight Spearman Expert");
			one.text.Add("Knight Archer Expert");
			one.text.Add("Knight Swordsman Elite");
			one.text.Add("Knight Spearman Elite");
			one.text.Add("Knight Archer Elite");
			// Index 19 is the knight form of Recruit. It sits after the ranked knight block
			// instead of at 0 + 9 = 9, which already holds Archer Elite.
			one.text.Add("Knight Recruit");
			// Indexes 20 to 35 are outlaws: three robbers at 20 to 22 and three forest bandits at
			// 23 to 25. Then come five mountain bandits at 26 to 30 and five steppe bandits at 31
			// to 35, each in the order recruit, swordsman, archer, berserker, hunter.
			one.text.Add("Berserker Robber");
			one.text.Add("Swordsman Robber");
			one.text.Add("Archer Robber");
			one.text.Add("Recruit Forest Bandit");
			one.text.Add("Archer Forest Bandit");
			one.text.Add("Hunter Forest Bandit");
			one.text.Add("Recruit Mountain Bandit");
			one.text.Add("Swordsman Mountain Bandit");
			one.text.Add("Archer Mountain Bandit");
			one.text.Add("Berserker Mountain Bandit");
			one.text.Add("Hunter Mountain Bandit");
			one.text.Add("Recruit Steppe Bandit");
			one.text.Add("Swordsman Steppe Bandit");
			one.text.Add("Archer Steppe Bandit");
			one.text.Add("Berserker Steppe Bandit");
			one.text.Add("Hunter Steppe Bandit");
			
			
			// This is unit_type row 0, with 36 entries.
			unit_type.language.Add(one);
			
			one = new ClassString();
			
			// Row 1 keeps the same 36 positions. The knight block at 10 to 19 uses Конный, and the
			// Elite ranks put Элитный in front instead of behind.
			one.text.Add("Рекрут");
			one.text.Add("Мечник");			
			one.text.Add("Копейщик");			
			one.text.Add("Лучник");			
			one.text.Add("Мечник Эксперт");			
			one.text.Add("Копейщик Эксперт");			
			one.text.Add("Лучник Эксперт");			
			one.text.Add("Элитный Мечник");			
			one.text.Add("Элитный Копейщик");			
			one.text.Add("Элитный Лучник");			
			one.text.Add("Конный Мечник");			
			one.text.Add("Конный Копейщик");			
			one.text.Add("Конный Лучник");			
			one.text.Add("Конный Мечник Эксперт");			
			one.text.Add("Конный Копейщик Эксперт");			
			one.text.Add("Конный Лучник Эксперт");			
			one.text.Add("Конный Элитный Мечник");			
			one.text.Add("Конный Элитный Копейщик");			
			one.text.Add("Конный Элитный Лучник");			
			one.text.Add("Конный Рекрут");			
			one.text.Add("Берсерк Грабитель");				
			one.text.Add("Мечник Грабитель");				
			one.text.Add("Лучник Грабитель");				
			one.text.Add("Рекрут Лесной Бандит");				
			one.text.Add("Лучник Лесной Бандит");				
			one.text.Add("Охотник Лесной Бандит");				
			one.text.Add("Рекрут Горный Бандит");				
			one.text.Add("Мечник Горный Бандит");				
			one.text.Add("Лучник Горный Бандит");				
			one.text.Add("Берсерк Горный Бандит");				
			one.text.Add("Охотник Горный Бандит");				
			one.text.Add("Рекрут Степной Бандит");				
			one.text.Add("Мечник Степной Бандит");				
			one.text.Add("Лучник Степной Бандит");				
			one.text.Add("Берсерк Степной Бандит");				
			one.text.Add("Охотник Степной Бандит");				
			
			
			unit_type.language.Add(one);
			
			one = new ClassString();
			
			// Rows 2 and 3 repeat row 0's text, so the language values 2 and 3 show these names.
			one.text.Add("Recruit");
			one.text.Add("Swordsman");
			one.text.Add("Spearman");
			one.text.Add("Archer");
			one.text.Add("Swordsman Expert");
			one.text.Add("Spearman Expert");
			one.text.Add("Archer Expert");
			one.text.Add("Swordsman Elite");
			one.text.Add("Spearman Elite");
			one.text.Add("Archer Elite");
			one.text.Add("Knight Swordsman");
			one.text.Add("Knight Spearman");
			one.text.Add("Knight Archer");
			one.text.Add("Knight Swordsman Expert");
			one.text.Add("Knight Spearman Expert");
			one.text.Add("Knight Archer Expert");
			one.text.Add("Knight Swordsman Elite");
			one.text.Add("Knight Spearman Elite");
			one.text.Add("Knight Archer Elite");
			one.text.Add("Knight Recruit");
			one.text.Add("Berserker Robber");
			one.text.Add("Swordsman Robber");
			one.text.Add("Archer Robber");
			one.text.Add("Recruit Forest Bandit");
			one.text.Add("Archer Forest Bandit");
			one.text.Add("Hunter Forest Bandit");
			one.text.Add("Recruit Mountain Bandit");
			one.text.Add("Swordsman Mountain Bandit");
			one.text.Add("Archer Mountain Bandit");
			one.text.Add("Berserker Mountain Bandit");
			one.text.Add("Hunter Mountain Bandit");
			one.text.Add("Recruit Steppe Bandit");
			one.text.Add("Swordsman Steppe Bandit");
			one.text.Add("Archer Steppe Bandit");
			one.text.Add("Berserker Steppe Bandit");
			one.text.Add("Hunter Steppe Bandit");
			
			
			unit_type.language.Add(one);
			
			one = new ClassString();
			
			one.text.Add("Recruit");
			one.text.Add("Swordsman");
			one.text.Add("Spearman");
			one.text.Add("Archer");
			one.text.Add("Swordsman Expert");
			one.text.Add("Spearman Expert");
			one.text.Add("Archer Expert");
			one.text.Add("Swordsman Elite");
			one.text.Add("Spearman Elite");
			one.text.Add("Archer Elite");
			one.text.Add("Knight Swordsman");
			one.text.Add("Knight Spearman");
			one.text.Add("Knight Archer");
			one.text.Add("Knight Swordsman Expert");
			one.text.Add("Knight Spearman Expert");
			one.text.Add("Knight Archer Expert");
			one.text.Add("Knight Swordsman Elite");
			one.text.Add("Knight Spearman Elite");
			one.text.Add("Knight Archer Elite");
			one.text.Add("Knight Recruit");
			one.text.Add("Berserker Robber");
			one.text.Add("Swordsman Robber");
			one.text.Add("Archer Robber");
			one.text.Add("Recruit Forest Bandit");
			one.text.Add("Archer Forest Bandit");
			one.text.Add("Hunter Forest Bandit");
			one.text.Add("Recruit Mountain Bandit");
			one.text.Add("Swordsman Mountain Bandit");
			one.text.Add("Archer Mountain Bandit");
			one.text.Add("Berserker Mountain Bandit");
			one.text.Add("Hunter Mountain Bandit");
			one.text.Add("Recruit Steppe Bandit");
			one.text.Add("Swordsman Steppe Bandit");
			one.text.Add("Archer Steppe Bandit");
			one.text.Add("Berserker Steppe Bandit");
			one.text.Add("Hunter Steppe Bandit");
			
			
			// This is unit_type row 3, which completes the four rows.
			unit_type.language.Add(one);
			
//=========================================================================
			
			// window_level
			
			
			one = new ClassString();
			
				// Indexes 0 and 1 are level and score, and 2 to 5 are the four stats. Every row
				// keeps this order, so stat index 4 is accuracy in row 0 and меткость in row 1.
				one.text.Add("level");
				one.text.Add("score");
				
				
				one.text.Add("health");
				one.text.Add("power");
				one.text.Add("accuracy");
				one.text.Add("defence");
                
                
                window_level.language.Add(one);
				
				
				one = new ClassString();
			
				one.text.Add("уровень");
				one.text.Add("очки");
				
				
				one.text.Add("жизнь");
				one.text.Add("сила");
				one.text.Add("меткость");
				one.text.Add("защита");
                
                
                // This is window_level row 1. Like every row of this table, it has six entries.
                window_level.language.Add(one);
											
			
				one = new ClassString();
			
				// Row 2 has the same six entries. Rows 2 and 3 leave no blank lines between the
				// first two entries and the stats, but the count is unaffected.
				one.text.Add("水平");
				one.text.Add("得分了");
				
				one.text.Add("健康");
				one.text.Add("功率");
				one.text.Add("准确性");
				one.text.Add("防御");
			
                window_level.language.Add(one);
				
				
				one = new ClassString();
			
				one.text.Add("レベル");
				one.text.Add("スコア");
				
				one.text.Add("健康");
				one.text.Add("パワー");
				one.text.Add("正確さ");
				one.text.Add("防衛");
			
                window_level.language.Add(one);
				
				
	//=========================================================================
			
			// window_training
			
			
			one = new ClassString();
			
				// Index 0 labels the fight action, 1 and 2 are column captions, 3 to 6 are weapon
				// names and 7 is a level caption. Counting the weapons from 0, weapon k sits at
				// index k + 3, so spear, the fourth weapon (k = 3), is at 6.
				one.text.Add("Fight");
				
				one.text.Add("weapon");
				one.text.Add("enemy level");
				
				one.text.Add("sword");
				one.text.Add("cudgel");
				one.text.Add("big cudgel");
				one.text.Add("spear");
                
                one.text.Add("level");
                
                // This is window_training row 0, with eight entries.
                window_training.language.Add(one);
				
				
				one = new ClassString();
			
				one.text.Add("Бой");
				
				one.text.Add("оружие");
				one.text.Add("уровень врага");
				
				one.text.Add("меч");
				one.text.Add("дубина");
				one.text.Add("бол. дубина");
				one.text.Add("копье");
                
                one.text.Add("уровень");
                
                window_training.language.Add(one);
				
				one = new ClassString();
			
				one.text.Add("斗争");
				
				one.text.Add("武器");
				one.text.Add("敌人级别");
				
				one.text.Add("剑");
				one.text.Add("棍棒");
				one.text.Add("大棍");
				one.text.Add("矛");
				
			     // This is index 7 of row 2, which gives the row the same eight entries as the
			     // others.
			     one.text.Add("水平");
                
                window_training.language.Add(one);
				
				one = new ClassString();
			
				one.text.Add("戦い");
				
				one.text.Add("武器");
				one.text.Add("敵のレベル");
				
				one.text.Add("剣");
				one.text.Add("棍棒");
				one.text.Add("大きな棍棒");
				one.text.Add("槍");
				
				one.text.Add("レベル");
                
                window_training.language.Add(one);
				
				
				
	//=========================================================================
			
			// ВРЕМЯ СУТОК
			
			one = new ClassString();
			
				// Four parts of the day run from morning at index 0 to night at index 3.
				one.text.Add("Morn");
				one.text.Add("Day");
				one.text.Add("Even");
				one.text.Add("Night");

                
                // This is time row 0. Rows 1 to 3 below each add four entries in the same order.
                time.language.Add(one);
				
				
				one = new ClassString();
			
				one.text.Add("Утро");
				one.text.Add("День");
				one.text.Add("Вечер");
				one.text.Add("ночь");

                
                time.language.Add(one);
				
				
				one = new ClassString();
			
				one.text.Add("上午");
				one.text.Add("天");
				one.text.Add("晚报");
				one.text.Add("夜");

                
                time.language.Add(one);
				
				
				one = new ClassString();
			
				one.text.Add("朝");
				one.text.Add("日");
				one.text.Add("夜");
				one.text.Add("夜");

                
                time.language.Add(one);
				
	//=========================================================================
			
			// ДЕНЬ НЕДЕЛИ
			
			one = new ClassString();
			
				// In every row, Monday is at index 0 and Sunday at index 6.
				one.text.Add("Mo");
				one.text.Add("Tu");
				one.text.Add("We");
				one.text.Add("Th");
				one.text.Add("Fr");
				one.text.Add("Sa");
				one.text.Add("Su");

                
                week.language.Add(one);
				
				
				one = new ClassString();
			
				one.text.Add("Пн");
				one.text.Add("Вт");
				one.text.Add("Ср");
				one.text.Add("Чт");
				one.text.Add("Пт");
				one.text.Add("Сб");
				one.text.Add("Вс");

                
                week.language.Add(one);
				
				
				one = new ClassString();
			
				// Row 2 uses full day names instead of two-letter forms, but still has seven
				// entries, with Monday first.
				one.text.Add("星期一");
				one.text.Add("星期二");
				one.text.Add("星期三");
				one.text.Add("星期四");
				one.text.Add("星期五");
				one.text.Add("星期六");
				one.text.Add("星期天");

                
                week.language.Add(one);
				
				
				one = new ClassString();
					            			
				one.text.Add("月曜日");
				one.text.Add("火曜日");
				one.text.Add("水曜日");
				one.text.Add("木曜日");
				one.text.Add("金曜日");
				one.text.Add("土曜日");
				one.text.Add("日曜日");

                
                week.language.Add(one);
				
	//=========================================================================
			
			// МЕСЯЦ
			
			one = new ClassString();
			
				// January is at 0 and December at 11. A month numbered 1 to 12 is therefore one
				// ahead of its index: month 3 is at index 2, Mar.
				one.text.Add("Jan");
				one.text.Add("Feb");
				one.text.Add("Mar");
				one.text.Add("Apr");
				one.text.Add("May");
				one.text.Add("Jun");
				one.text.Add("Jul");
				one.text.Add("Aug");
				one.text.Add("Sep");
				one.text.Add("Oct");
				one.text.Add("Nov");
				one.text.Add("Dec");

                
                mounth.language.Add(one);
				
				
				one = new ClassString();
			
				// Row 1 uses three-letter Cyrillic abbreviations in the same twelve positions.
				one.text.Add("Янв");
				one.text.Add("Фев");
				one.text.Add("Мрт");
				one.text.Add("Апр");
				one.text.Add("Май");
				one.text.Add("Июн");
				one.text.Add("Июл");
				one.text.Add("Авг");
				one.text.Add("Сен");
				one.text.Add("Окт");
				one.text.Add("Нбр");
				one.text.Add("Дек");

                
                mounth.language.Add(one);
				
				
				one = new ClassString();
			
				// Rows 2 and 3 repeat row 1 entry for entry.
				one.text.Add("Янв");
				one.text.Add("Фев");
				one.text.Add("Мрт");
				one.text.Add("Апр");
				one.text.Add("Май");
				one.text.Add("Июн");
				one.text.Add("Июл");
				one.text.Add("Авг");
				one.text.Add("Сен");
				one.text.Add("Окт");
				one.text.Add("Нбр");
				one.text.Add("Дек");

                
                mounth.language.Add(one);
				
				
				one = new ClassString();
					            			
				one.text.Add("Янв");
				one.text.Add("Фев");
				one.text.Add("Мрт");
				one.text.Add("Апр");
				one.text.Add("Май");
				one.text.Add("Июн");
				one.text.Add("Июл");
				one.text.Add("Авг");
				one.text.Add("Сен");
				one.text.Add("Окт");
				one.text.Add("Нбр");
				one.text.Add("Дек");

                
                mounth.language.Add(one);
				
	//=========================================================================
	
			// ДРУГИЕ СЛОВА
			
			one = new ClassString();
			
				// Each row has 27 entries. Indexes 0 to 10 are trade and shop words, 11 to 19
				// general actions and nouns, 20 to 22 parts of an opening-hours line, and 23 to 26
				// fleet captions.
				one.text.Add("wanted");
				one.text.Add("Installment");
				one.text.Add("Free pass");
				one.text.Add("Armor");
				one.text.Add("price");
				one.text.Add("Buy");
				one.text.Add("Say");
				one.text.Add("Sell");
				one.text.Add("selling price");
				one.text.Add("not chosen");
				one.text.Add("To do business");
                one.text.Add("Wake up");
                one.text.Add("Take");
                one.text.Add("To give");
                one.text.Add("inventory");
                one.text.Add("сhest");
                one.text.Add("profit");
                one.text.Add("Saving");
                one.text.Add("bet");
                one.text.Add("order");
                // Indexes 20 to 22 carry their own spaces: 20 starts with one, 21 ends with one
                // and 22 has one on each side. Text joined to them needs no extra separators. With
                // hours 8 and 20, joining 21, 8, 22 and 20 reads Mode From 8 To 20.
                one.text.Add(" closed");
                one.text.Add("Mode From ");
                one.text.Add(" To ");
                
                // Indexes 23 to 26 hold the fleet captions: the player's ships, overall speed,
                // overall capacity, and a single capacity caption.
                one.text.Add("Your ships");
                one.text.Add("overall speed");
                one.text.Add("overall capacity");
                one.text.Add("Capacity");
                
				
                // This is other row 0, with 27 entries.
                other.language.Add(one);
				
				one = new ClassString();
				
				one.text.Add("розыск");
				one.text.Add("Взнос");
				one.text.Add("Проход бесплатный");
				one.text.Add("Броня");
				one.text.Add("цена");
				one.text.Add("Купить");
				one.text.Add("Говорить");
				one.text.Add("Продать");
				one.text.Add("цена продажи");
				one.text.Add("не выбрано");
				one.text.Add("Заняться делом");
                one.text.Add("Проснуться");
                one.text.Add("Взять");
                one.text.Add("Отдать");
                one.text.Add("инвентарь");
                one.text.Add("сундук");
                one.text.Add("прибыль");
                one.text.Add("Сохранение");
                one.text.Add("ставка");
                one.text.Add("заказать");
                // The row 1 forms of indexes 20 to 22 keep the same leading and trailing spaces as
                // row 0.
                one.text.Add(" закрыто");
                one.text.Add("Режим работы С ");
                one.text.Add(" По ");
                
                one.text.Add("Ваши корабли");
                one.text.Add("общая скорость");
                one.text.Add("общая вместительность");
                one.text.Add("Вместительность");
				
				
                other.language.Add(one);
				
			
				one = new ClassString();
				
				one.text.Add("通缉");
				one.text.Add("分期付款");
				one.text.Add("免费通行证");
				one.text.Add("盔甲");
				one.text.Add("价钱");
				one.text.Add("购买");
				one.text.Add("说");
				one.text.Add("賣");
				one.text.Add("售价");
				one.text.Add("没有选择");
				one.text.Add("做生意");
                one.text.Add("醒来");
                one.text.Add("采取");
                one.text.Add("为了让");
                one.text.Add("库存");
                one.text.Add("胸部");
                one.text.Add("利润");
                one.text.Add("保存");
                one.text.Add("赌注");
                one.text.Add("订购");
                // Row 2 keeps the spacing of indexes 20 to 22 as well.
                one.text.Add(" 关闭");
                one.text.Add("模式从 ");
                one.text.Add(" 至 ");
                
                one.text.Add("你的船");
                one.text.Add("總體速度");
                one.text.Add("總體容量");
                one.text.Add("容量");
				
				
                other.language.Add(one);
	            	

				one = new ClassString();
				
				one.text.Add("欲しいです");
				one.text.Add("取り付け");
				one.text.Add("フリーパス");
				one.text.Add("鎧");
				one.text.Add("価格");
				one.text.Add("購入");
				one.text.Add("いう");
				one.text.Add("売る");
				one.text.Add("販売価格");
				one.text.Add("選択されていません");
				one.text.Add("ビジネスを行うために、");
                one.text.Add("目を覚ます");
                one.text.Add("取る");
                one.text.Add("与えるために");
                one.text.Add("インベントリ");
                one.text.Add("胸");
                one.text.Add("利益");
                one.text.Add("節約");
                one.text.Add("ベット");
                one.text.Add("注文");
                one.text.Add(" 閉まっている");
                
                one.text.Add("からのモード ");
                one.text.Add(" に ");
                
                one.text.Add("あなたの船");
                one.text.Add("全速");
                one.text.Add("総容量");
                one.text.Add("容量");
				
                // This is other row 3, also 27 entries, with the spacing of 20 to 22 kept.
                other.language.Add(one);
	            	
	            //=============================================
	            
	            // entrance
	            
				one = new ClassString();
				
				// Exit is at 0, followed by ten places at 1 to 10. Armorer at 4 and Weaponsmith at
				// 5 have the same text as shop_name indexes 0 and 1.
				one.text.Add("Exit");
                one.text.Add("Arena");
                one.text.Add("Training");
                one.text.Add("Underground fights");
                one.text.Add("Armorer");
                one.text.Add("Weaponsmith");
                one.text.Add("Doctor");
                one.text.Add("Food shop");
                one.text.Add("Home");
                one.text.Add("Work lumberjack");
                one.text.Add("Forest");
                
                
                
                // This is entrance row 0, with eleven entries.
                entrance.language.Add(one);
				
				one = new ClassString();
				
				one.text.Add("Выход");
                one.text.Add("Арена");
                one.text.Add("Тренировка");
                one.text.Add("Подпольные бои");
                one.text.Add("Доспешник");
                one.text.Add("Оружейник");
                one.text.Add("Лекарь");
                one.text.Add("Продуктовая лавка");
                one.text.Add("Дом");
                one.text.Add("Работа лесорубом");
                one.text.Add("Лес");
                
                
                entrance.language.Add(one);

				one = new ClassString();
				
				one.text.Add("出口");
                one.text.Add("竞技场");
                one.text.Add("训练");
                one.text.Add("地下战斗");
                one.text.Add("军械士");
                one.text.Add("武器匠");
                one.text.Add("医生");
                one.text.Add("食品店");
                one.text.Add("家");
                one.text.Add("工作樵夫");
                one.text.Add("森林");
                
                
                entrance.language.Add(one);
				
				
				one = new ClassString();
				
				one.text.Add("出口");
                one.text.Add("アリーナ");
                one.text.Add("トレーニング");
                one.text.Add("地下の戦い");
                one.text.Add("兵器製造者");
                one.text.Add("ウェポンスミス");
                one.text.Add("医師");
                one.text.Add("食料品店");
                one.text.Add("ホーム");
                one.text.Add("作業木こり");
                one.text.Add("森林");
                
                
                entrance.language.Add(one);
				
				
	            
	            //==================================================
	            
	            // entrance_info

                one = new ClassString();


                // Index 0 holds the same text as entrance index 0 instead of a description. That
                // keeps every index n here paired with index n in entrance.
                one.text.Add("Exit");
                // Indexes 1 to 10 are full sentences, one per place, in the same order as
                // entrance.
                one.text.Add("In the arena, you will be able to gain experience, earn money and win the title.");
                one.text.Add("In training you will be increase level and develop skills.");
                one.text.Add("In underground fights you will be able to gain experience and earn money.");
                one.text.Add("The armorer you can buy or sell armor.");
                one.text.Add("The weaponsmith you can buy or sell weapons.");
                one.text.Add("At the doctor you can restore health and buy medicines.");
                one.text.Add("At the food shop you can buy or sell food.");
                one.text.Add("At home you can sleep, eat, use the chest.");
                one.text.Add("Here you can earn money by chopping wood.");
                one.text.Add("You can earn money by selling the meat and skin of dead animals.");


                // This is entrance_info row 0, with eleven entries.
                entrance_info.language.Add(one);
                
                one = new ClassString();


                one.text.Add("Выход");
                one.text.Add("На арене вы сможете получить опыт, заработать деньги и завоевать титул чемпиона.");
                one.text.Add("В тренировке вы сможете повысить свой уровень и развить навыки.");
                one.text.Add("В подпольных боях вы сможете получить опыт и заработать деньги.");
                one.text.Add("У доспешника вы сможете купить или продать броню.");
                one.text.Add("У оружейника вы сможете купить или продать оружие.");
                one.text.Add("У лекаря вы сможете восстановить здоровье и купить лекарства.");
                one.text.Add("В продуктовой лавке вы сможете купить или продать продукты.");
                one.text.Add("Дома вы сможете поспать, поесть, воспользоваться сундуком.");
                one.text.Add("Здесь вы сможете заработать деньги, рубя лес.");
                one.text.Add("Вы сможете заработать, продавая мясо и шкуру убитых животных.");


                entrance_info.language.Add(one);
                
                one = new ClassString();


                // Row 2 keeps the eleven entries in the same place order.
                one.text.Add("出口");
                one.text.Add("在竞技场中，你将能够获得经验，赚取金钱和赢得总冠军。");
                one.text.Add("在训练中，你可以提高你的水平和发展技能。");
                one.text.Add("你将是秘密的战斗能获得经验，并从中获利。");
                one.text.Add("在军械，你可以购买或出售的装甲。");
                one.text.Add("在工坊，你可以购买或出售的武器。");
                one.text.Add("在医生，你可以恢复你的健康和购买药品。");
                one.text.Add("杂货店，你可以购买或出售的产品。");
                one.text.Add("在国内你可以睡觉，吃饭，使用行李箱。");
                one.text.Add("在这里，您将能够赚到钱，砍伐森林。");
                one.text.Add("您可以通过出售死动物的肉和皮肤赚.");


                entrance_info.language.Add(one);
                
                one = new ClassString();


                one.text.Add("出口");
                one.text.Add("アリーナでは、あなたは、経験を積むお金を稼ぐとタイトルを獲得することができるようになります。");
                one.text.Add("訓練では、あなたのレベルを向上させることができるとスキルを開発します。");
                one.text.Add("秘密の戦いはあなたが経験を積むとお金を稼ぐことができるようになります。");
                one.text.Add("鎧工では、鎧を購入したり、販売することができます。");
                one.text.Add("鉄砲で、あなたが武器を購入または売却することができます。");
                one.text.Add("医者では、あなたの健康を回復し、医薬品を購入することができます。");
                one.text.Add("食料品店は、あなたが製品を購入または売却することができます。");
                one.text.Add("ご家庭で、あなたは、食べて、寝てトランクを使用することができます。");
                one.text.Add("ここでは、森林を伐採、お金を稼ぐことができるようになります。");
                one.text.Add("あなたは死んだ動物の肉や皮を売って稼ぐことができます。");


                entrance_info.language.Add(one);

//============================================

	// ТОВАРЫ В ЛАВКАХ

//============================================
			
				
			//armorer
			ClassString mgr = new ClassString();
			
				// Element 0 lists four armor categories: costumes 0, helmets 1, boots 2 and
				// shields 3. object_name puts Helmet at 0 and Costume at 1, so these two tables do
				// not share index order. From here rows are built in mgr, which is used the same
				// way as one.
				mgr.text.Add("costumes");
				
				mgr.text.Add("helmets");
				
				mgr.text.Add("boots");
				
				mgr.text.Add("shields");
				
				// If shop_objects has fewer than four elements, or an element is null, this write
				// or a later one throws. Awake then stops there, and every table after that point
				// is left without its rows.
				shop_objects[0].language.Add(mgr);
				
				
				mgr = new ClassString();
			
				mgr.text.Add("костюмы");
				
				mgr.text.Add("шлемы");
				
				mgr.text.Add("сапоги");
				
				mgr.text.Add("щиты");
				
				shop_objects[0].language.Add(mgr);
				
				
				
				mgr = new ClassString();
			
				mgr.text.Add("服装");
				
				
				mgr.text.Add("头盔");
				
				mgr.text.Add("靴子");
				
				mgr.text.Add("盾牌");
				
				shop_objects[0].language.Add(mgr);
				
				
				mgr = new ClassString();
			
				mgr.text.Add("衣装");
				
				
				mgr.text.Add("ヘルメット");
				
				mgr.text.Add("ブーツ");
				
				mgr.text.Add("シールド");
				
				shop_objects[0].language.Add(mgr);
		
//===============================================
			
			//weaponsmith
			
			mgr = new ClassString();
			            
				// Element 1 lists six weapon categories. Index 5 holds the same label as index 3
				// in every row, but they are still separate positions.
				mgr.text.Add("swords");
				
				mgr.text.Add("axes");
				
				mgr.text.Add("spears");
				
				mgr.text.Add("maces");
				
				mgr.text.Add("bows");
				
				mgr.text.Add("maces");
				
				// This is row 0 of element 1. Each later row also has six entries, with the repeat
				// at index 5.
				shop_objects[1].language.Add(mgr);
				
				
				mgr = new ClassString();
			
				mgr.text.Add("мечи");
				
				mgr.text.Add("топоры");
				
				mgr.text.Add("копья");
				
				mgr.text.Add("булавы");
				
				mgr.text.Add("луки");
				
				mgr.text.Add("булавы");
				
				shop_objects[1].language.Add(mgr);
				
				
				
				mgr = new ClassString();
			 
				mgr.text.Add("剑");
				
				mgr.text.Add("轴");
				
				mgr.text.Add("布兰妮");
				
				mgr.text.Add("狼牙棒");
				
				mgr.text.Add("弓");
				
				mgr.text.Add("狼牙棒");
				
				shop_objects[1].language.Add(mgr);
				
				
				mgr = new ClassString();
			
				mgr.text.Add("刀剣");
				
				mgr.text.Add("軸");
				
				mgr.text.Add("スピアーズ");
				
				mgr.text.Add("メイス");
				
				mgr.text.Add("弓");
				
				mgr.text.Add("メイス");
				
				shop_objects[1].language.Add(mgr);
				
		//==================================================
			
            // siege weapons
            
            mgr = new ClassString();
			            
				// Element 2 has a single entry per row.
				mgr.text.Add("catapults");
				
				// This is element 2. gwn_open_windows[0] holds the matching window label at index
				// 3.
				shop_objects[2].language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("катапульты");
				
				shop_objects[2].language.Add(mgr);
				
				
			mgr = new ClassString();
			 
				mgr.text.Add("彈射器");
				
				shop_objects[2].language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("カタパルト");
				
				shop_objects[2].language.Add(mgr);
				
				
			
            // horse stable
            
            mgr = new ClassString();
			            
				// Element 3 has two entries per row: horses at 0 and other goods at 1.
				mgr.text.Add("Horses");
				
				mgr.text.Add("Other");
				
				// This is row 0 of element 3. This element's heading is at gwn_open_windows[0]
				// index 4.
				shop_objects[3].language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Лошади");
				
				mgr.text.Add("Другое");
				
				shop_objects[3].language.Add(mgr);
				
				
			mgr = new ClassString();
			 
				mgr.text.Add("馬匹");
				
				mgr.text.Add("其他");
				
				shop_objects[3].language.Add(mgr);
				
			mgr = new ClassString();
			
				mgr.text.Add("馬");
				
				mgr.text.Add("その他");
				
				shop_objects[3].language.Add(mgr);
				
				
				
//=======================================================		
			
			// object_info
			
			mgr = new ClassString();
			
				// Indexes 0 to 6 are equipment stats and grip type, 7 to 10 are food and medicine
				// captions, and 11 and 12 are mount stats.
				mgr.text.Add("Defence");
				
				mgr.text.Add("Damage");
				
				mgr.text.Add("Length");
				
				mgr.text.Add("Strength");
				
				mgr.text.Add("Scale");
				
				mgr.text.Add("One-handed");
				
				mgr.text.Add("Two-handed");
				
				
				// Indexes 9 and 10 complete 8: joining 8 and 9 reads Restores health instantly,
				// and joining 8 and 10 reads Restores health gradually.
				mgr.text.Add("Calories");
				mgr.text.Add("Restores health");
				mgr.text.Add("instantly");
				mgr.text.Add("gradually");
				
				mgr.text.Add("Speed");
				
				mgr.text.Add("Mobility");
				
				// This is object_info row 0, with 13 entries.
				object_info.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Защита");
				
				mgr.text.Add("Урон");
				
				mgr.text.Add("Длина");
				
				mgr.text.Add("Прочность");
				
				mgr.text.Add("Размер");
				
				mgr.text.Add("Одноручное");
				
				mgr.text.Add("Двуручное");
				
				
				mgr.text.Add("Калорийность");
				mgr.text.Add("Восстанавливает здоровье");
				mgr.text.Add("мгновенно");
				mgr.text.Add("постепенно");
				
				mgr.text.Add("Скорость");
				
				mgr.text.Add("Маневренность");
				
				object_info.language.Add(mgr);
				
				
				
			mgr = new ClassString();
			 
				mgr.text.Add("防御");
				
				mgr.text.Add("损伤");
				
				mgr.text.Add("长度");
				
				mgr.text.Add("强度");
				
				mgr.text.Add("规模");
				
				mgr.text.Add("单手");
				
				mgr.text.Add("双手剑");
				
				
				mgr.text.Add("卡路里");
				mgr.text.Add("恢复健康");
				mgr.text.Add("即刻");
				mgr.text.Add("逐渐");
				
				mgr.text.Add("速度");
				
				
				// This is index 12 of row 2. It follows 11 directly, giving the row 13 entries
				// like the others.
				mgr.text.Add("移動");
				
				object_info.language.Add(mgr);
				
			
			mgr = new ClassString();
			
				mgr.text.Add("防衛");
				
				mgr.text.Add("損傷");
				
				mgr.text.Add("長さ");
				
				mgr.text.Add("力");
				
				mgr.text.Add("規模");
				
				mgr.text.Add("片手で");
				
				mgr.text.Add("両手で");
				
				
				mgr.text.Add("カロリー");
				mgr.text.Add("健康を復元");
				mgr.text.Add("瞬時に");
				mgr.text.Add("徐々に");
				
				mgr.text.Add("速度");
				
				mgr.text.Add("モビリティ");
				
				object_info.language.Add(mgr);
			
				
//==================================================================
			
			// инвентарь
			
			mgr = new ClassString();
			
				// The three actions are take at 0, remove at 1 and throw away at 2. question index
				// 1 asks for confirmation of the third.
				mgr.text.Add("take");
				
				mgr.text.Add("to remove");
				
				mgr.text.Add("throw");
				
				inventory.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("взять");
				
				mgr.text.Add("снять");
				
				mgr.text.Add("выкинуть");
				
				inventory.language.Add(mgr);
			
			
			mgr = new ClassString();
			 
				mgr.text.Add("采取");
				
				mgr.text.Add("去除");
				
				mgr.text.Add("扔");
				
				inventory.language.Add(mgr);
			
			
			mgr = new ClassString();
			
				mgr.text.Add("取る");
				
				mgr.text.Add("削除する");
				
				mgr.text.Add("スロー");
				
				inventory.language.Add(mgr);
				
				
				
//==========================================================
				
			// object_name
			
			mgr = new ClassString();
			
				// Indexes 0 to 3 are armor pieces, 4 to 7 weapons, 8 to 12 medicine, 13 to 18
				// vegetables and fruit, 19 to 34 other food, 35 to 37 a mace and hunting goods,
				// and 38 to 42 a catapult and four animals.
				mgr.text.Add("Helmet");
				mgr.text.Add("Costume");
				mgr.text.Add("Boots");
				mgr.text.Add("Shield");
				
				mgr.text.Add("Sword");
				mgr.text.Add("Axe");
				mgr.text.Add("Spear");
				mgr.text.Add("Bow");
				
				mgr.text.Add("Bandages");
				mgr.text.Add("Carnation");
				mgr.text.Add("Spearmint");
				mgr.text.Add("Myrrh");
				mgr.text.Add("Opium");
				mgr.text.Add("Apples");
				mgr.text.Add("Cucumbers");
				mgr.text.Add("Courgettes");
				mgr.text.Add("Tomatoes");
				mgr.text.Add("Cabbage");
				mgr.text.Add("Pumpkin");
				
				mgr.text.Add("Bread");
				mgr.text.Add("Corn bread");
				mgr.text.Add("Oat bread");
				mgr.text.Add("Dried fish");
				mgr.text.Add("Smoked fish");
				mgr.text.Add("Cheese");
				mgr.text.Add("Fat");
				mgr.text.Add("Sausage");
				mgr.text.Add("Smoked sausage");
				mgr.text.Add("Chicken sausage");
				mgr.text.Add("Pork sausage");
				mgr.text.Add("Dried meat");
				// Fresh meat appears at index 31 and again at 36 in every row. They are separate
				// positions, so each item keeps the index it was given.
				mgr.text.Add("Fresh meat");
				mgr.text.Add("Smoked meat");
				mgr.text.Add("Fried chicken");
				mgr.text.Add("Pork ham");
				
				// Indexes 35 to 37 follow the food instead of the weapons at 4 to 7, so Mace is at
				// 35. Inserting it among the weapons would renumber every later item.
				mgr.text.Add("Mace");
				mgr.text.Add("Fresh meat");
				mgr.text.Add("Skin");
				
				
				// Indexes 38 to 42 hold the catapult and the four animals, the goods of the siege
				// and stable categories in shop_objects elements 2 and 3.
				mgr.text.Add("Catapult");
				mgr.text.Add("Horse");
				mgr.text.Add("Donkey");
				mgr.text.Add("Camel");
				mgr.text.Add("Mule");
				
				// This is object_name row 0, with 43 entries.
				object_name.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Шлем");
				mgr.text.Add("Костюм");
				mgr.text.Add("Сапоги");
				mgr.text.Add("Щит");
				
				mgr.text.Add("Меч");
				mgr.text.Add("Топор");
				mgr.text.Add("Копье");
				mgr.text.Add("Лук");
				
				mgr.text.Add("Бинты");
				mgr.text.Add("Гвоздика");
				mgr.text.Add("Мята");
				mgr.text.Add("Мирра");
				mgr.text.Add("Опиум");
				mgr.text.Add("Яблоки");
				mgr.text.Add("Огурцы");
				mgr.text.Add("Кабачки");
				mgr.text.Add("Помидоры");
				mgr.text.Add("Капуста");
				mgr.text.Add("Тыква");
				
				mgr.text.Add("Хлеб");
				mgr.text.Add("Хлеб кукурузный");
				mgr.text.Add("Хлеб овсяной");
				mgr.text.Add("Сушеная рыба");
				mgr.text.Add("Копченая рыба");
				mgr.text.Add("Сыр");
				mgr.text.Add("Сало");
				mgr.text.Add("Колбаса");
				mgr.text.Add("Колбаса копченая");
				mgr.text.Add("Колбаса куриная");
				mgr.text.Add("Колбаса свиная");
				mgr.text.Add("Сушеное мясо");
				mgr.text.Add("Свежее мясо");
				mgr.text.Add("Копченое мясо");
				mgr.text.Add("Жаренная курица");
				mgr.text.Add("Свиной окорок");
				
				mgr.text.Add("Булава");
				mgr.text.Add("Свежее мясо");
				mgr.text.Add("Шкура");
				
                
                // This is index 38 of row 1, so the four animals follow at 39 to 42 as in row 0.
                mgr.text.Add("Катапульта");
				mgr.text.Add("Лошадь");
				mgr.text.Add("Осел");
				mgr.text.Add("Верблюд");
				mgr.text.Add("Мул");
				
				
				
				object_name.language.Add(mgr);
				
			mgr = new ClassString();
			
				mgr.text.Add("头盔");
				mgr.text.Add("服装");
				mgr.text.Add("靴子");
				mgr.text.Add("屏蔽");
				
				mgr.text.Add("剑");
				mgr.text.Add("斧头");
				mgr.text.Add("矛");
				mgr.text.Add("弓");
				
				mgr.text.Add("绷带");
				mgr.text.Add("康乃馨");
				mgr.text.Add("薄荷");
				mgr.text.Add("没药");
				mgr.text.Add("鸦片");
				mgr.text.Add("苹果");
				mgr.text.Add("黄瓜");
				mgr.text.Add("西葫芦");
				mgr.text.Add("蕃茄");
				mgr.text.Add("卷心菜");
				mgr.text.Add("南瓜");
				
				mgr.text.Add("面包");
				mgr.text.Add("玉米面包");
				mgr.text.Add("燕麦面包");
				mgr.text.Add("鱼干");
				mgr.text.Add("熏鱼");
				mgr.text.Add("起司");
				mgr.text.Add("脂肪");
				mgr.text.Add("香肠");
				mgr.text.Add("熏香肠");
				mgr.text.Add("熏香肠熏香肠");
				mgr.text.Add("猪肉香肠");
				mgr.text.Add("脯");
				mgr.text.Add("鲜肉");
				mgr.text.Add("烟熏肉");
				mgr.text.Add("炸鸡");
				mgr.text.Add("猪肉火腿肠");
				
				mgr.text.Add("锤");
				mgr.text.Add("鲜肉");
				mgr.text.Add("皮肤");
				
				
				mgr.text.Add("彈射");
				mgr.text.Add("馬");
				mgr.text.Add("驢");
				mgr.text.Add("駱駝");
				mgr.text.Add("騾子");
				
	
				
				object_name.language.Add(mgr);
			
			mgr = new ClassString();
			
				mgr.text.Add("ヘルメット");
				mgr.text.Add("コスチューム");
				mgr.text.Add("ブーツ");
				mgr.text.Add("シールド");
				
				mgr.text.Add("剣");
				mgr.text.Add("斧");
				mgr.text.Add("槍");
				mgr.text.Add("弓");
				
				mgr.text.Add("包帯");
				mgr.text.Add("カーネーション");
				mgr.text.Add("スペアミント");
				mgr.text.Add("ミルラ");
				mgr.text.Add("アヘン");
				mgr.text.Add("りんご");
				mgr.text.Add("胡瓜");
				mgr.text.Add("ズッキーニ");
				mgr.text.Add("トマト");
				mgr.text.Add("キャベツ");
				mgr.text.Add("パンプキン");
				
				mgr.text.Add("パン");
				mgr.text.Add("トウモロコシパン");
				mgr.text.Add("燕麦パン");
				mgr.text.Add("干物");
				mgr.text.Add("薫製魚");
				mgr.text.Add("チーズ");
				mgr.text.Add("脂肪");
				mgr.text.Add("ソーセージ");
				mgr.text.Add("スモークソーセージ");
				mgr.text.Add("チキンソーセージ");
				mgr.text.Add("ポークソーセージ");
				mgr.text.Add("乾燥肉");
				mgr.text.Add("新鮮な肉");
				mgr.text.Add("薫製肉");
				mgr.text.Add("フライドチキン");
				mgr.text.Add("豚もも肉");
				
				mgr.text.Add("メース");
				mgr.text.Add("新鮮な肉");
				mgr.text.Add("肌");
				
				
				mgr.text.Add("カタパルト");
				mgr.text.Add("うま");
				mgr.text.Add("ロバ");
				mgr.text.Add("キャメル");
				mgr.text.Add("ミュール");
				
				
				object_name.language.Add(mgr);
				
				
				
			// shop_name
			
//==================================================================
			
			mgr = new ClassString();
			
				// Armorer is at 0 and Weaponsmith at 1, the same texts as entrance indexes 4 and
				// 5.
				mgr.text.Add("Armorer");
				mgr.text.Add("Weaponsmith");
                
                shop_name.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Доспешник");
				mgr.text.Add("Оружейник");
                
                shop_name.language.Add(mgr);
				
				
				
			mgr = new ClassString();
			
				mgr.text.Add("军械士");
				mgr.text.Add("武器匠");
                
                shop_name.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("兵器製造者");
				mgr.text.Add("ウェポンスミス");
                
                shop_name.language.Add(mgr);
				
				
				
				
			// game_menu
			
			mgr = new ClassString();
			
				// Continue 0, save 1, menu 2, exit 3.
				mgr.text.Add("Continue");
				mgr.text.Add("Save");
				mgr.text.Add("Menu");
				mgr.text.Add("Exit");
				
				game_menu.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Продолжить");
				mgr.text.Add("Сохранить");
				mgr.text.Add("Меню");
				mgr.text.Add("Выход");
				
				game_menu.language.Add(mgr);
				
                
		mgr = new ClassString();
			
			
				mgr.text.Add("继续");
				mgr.text.Add("保存");
				mgr.text.Add("菜单");
				mgr.text.Add("出口");
				
				game_menu.language.Add(mgr);
				
				
				
			mgr = new ClassString();
			
			
				mgr.text.Add("持続する");
				mgr.text.Add("セーブ");
				mgr.text.Add("メニュー");
				mgr.text.Add("出口");
				
				game_menu.language.Add(mgr);
                
			// home
			
			mgr = new ClassString();
			
				// Sleep 0, chest 1, buy backpack 2, with an empty string at 3.
				mgr.text.Add("Sleep");
				mgr.text.Add("Chest");
				mgr.text.Add("Buy backpack");
                mgr.text.Add("");
				
				// This is home row 0. Each row adds four entries, and the last one is empty.
				home.language.Add(mgr);
				
				
				mgr = new ClassString();
			
				mgr.text.Add("Спать");
				mgr.text.Add("Сундук");
				mgr.text.Add("Купить рюкзак");
                mgr.text.Add("");
				
				home.language.Add(mgr);
				
				
				mgr = new ClassString();
			
				mgr.text.Add("睡觉");
				mgr.text.Add("胸部");
				mgr.text.Add("买了个背包");
                mgr.text.Add("");
				
				home.language.Add(mgr);
				
				
				mgr = new ClassString();
			
				mgr.text.Add("睡眠");
				mgr.text.Add("胸");
				mgr.text.Add("購入バックパック");
                mgr.text.Add("");
				
				home.language.Add(mgr);
			
		// sleep
			
			mgr = new ClassString();
			
				// Index 0 is the plain action, and 1 to 5 are 1, 2, 3, 5 and 10 hours. The hour
				// counts exist only inside the text; this table does not store the duration each
				// index stands for.
				mgr.text.Add("Sleep");
				mgr.text.Add("Sleep 1 hour");
				mgr.text.Add("Sleep 2 hour");
				mgr.text.Add("Sleep 3 hour");
				mgr.text.Add("Sleep 5 hour");
				mgr.text.Add("Sleep 10 hour");
				
				
				sleep.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Спать");
				// Each entry carries its own word form for its number (час, часа, часов). Changing
				// a duration therefore means rewriting the whole entry, not just its digit.
				mgr.text.Add("Спать 1 час");
				mgr.text.Add("Спать 2 часа");
				mgr.text.Add("Спать 3 часа");
				mgr.text.Add("Спать 5 часов");
				mgr.text.Add("Спать 10 часов");
				
				
				sleep.language.Add(mgr);
				
				
			mgr = new ClassString();
				
				mgr.text.Add("睡觉");
				mgr.text.Add("睡眠1小时");
				mgr.text.Add("睡眠2小时");
				mgr.text.Add("睡眠3小时");
				mgr.text.Add("睡眠5小时");
				mgr.text.Add("睡眠10小时");
				
				sleep.language.Add(mgr);
				
			mgr = new ClassString();
				
				mgr.text.Add("睡眠");
				mgr.text.Add("スリープ1時間");
				mgr.text.Add("スリープ2時間");
				mgr.text.Add("スリープ3時間");
				mgr.text.Add("スリープ5時間");
				mgr.text.Add("スリープ10時間");
				
				
				sleep.language.Add(mgr);
			
			// fight
			
			mgr = new ClassString();
			
				// Fight 0, bet 1.
				mgr.text.Add("Fight");
				mgr.text.Add("Bet");
				
				fight.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("В бой");
				mgr.text.Add("Сделать ставку");
				
				fight.language.Add(mgr);
				
                
			mgr = new ClassString();
				
				mgr.text.Add("斗争");
				mgr.text.Add("赌注");
				
				fight.language.Add(mgr);
				
			mgr = new ClassString();
				
				mgr.text.Add("戦い");
				mgr.text.Add("ベット");
				
				fight.language.Add(mgr);
				
			// doctor
			
			mgr = new ClassString();
			
				// The dressing service is at 0, and other_info index 0 describes it. Buying
				// medicine is at 1.
				mgr.text.Add("Ligation");
				mgr.text.Add("Buy medicament");
				
				doctor.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Перевязка");
				mgr.text.Add("Купить лекарства");
				
				doctor.language.Add(mgr);
				
                
			mgr = new ClassString();
				
				mgr.text.Add("结扎");
				mgr.text.Add("购买药剂");
				
				doctor.language.Add(mgr);
				
			mgr = new ClassString();
				
				mgr.text.Add("ライゲーション");
				mgr.text.Add("購入医薬");
				
				doctor.language.Add(mgr);
				
			// other_info
			
			mgr = new ClassString();
			
				// Index 0 describes the dressing service, 1 is a closing notice and 2 an inventory
				// increase of 6. All the figures are literal text, so changing a rule means
				// editing all four rows.
				mgr.text.Add("Ligation restores 100% health instantly and 40% gradually.");
				mgr.text.Add("Shebang closed.");
				mgr.text.Add("+6 to your inventory.");
				
				other_info.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Перевязка востанавливает 60% жизни мгновенно и 40% постепенно.");
				mgr.text.Add("Заведение закрывается.");
				mgr.text.Add("+6 к инвентарю.");
				
				other_info.language.Add(mgr);
				
                
			mgr = new ClassString();
				
				mgr.text.Add("结扎逐渐恢复100％的健康即刻和40％。");
				mgr.text.Add("关闭认领.");
				mgr.text.Add("+6日给你的清单。");
				
				other_info.language.Add(mgr);
				
			mgr = new ClassString();
				
				mgr.text.Add("連結は徐々に瞬時に100％の健康と40％を復元します。");
				mgr.text.Add("シバンが閉じ.");
				mgr.text.Add("+6に在庫します。");
				
				other_info.language.Add(mgr);
				
			// question
			
			mgr = new ClassString();
			
				// Using an item is at 0 and throwing one away at 1. Both are yes/no questions.
				mgr.text.Add("Do you want to use an item?");
				mgr.text.Add("Do you really want to throw the item?");
				
				question.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Вы действительно хотите использовать предмет?");
                mgr.text.Add("Вы действительно хотите выкинуть предмет?");
                
                question.language.Add(mgr);
				

			mgr = new ClassString();
				
				mgr.text.Add("你想使用一个项目？");
                mgr.text.Add("你真的想扔的项目？");
				
				question.language.Add(mgr);
				
			mgr = new ClassString();
				
				mgr.text.Add("あなたがアイテムを使用しますか？");
				mgr.text.Add("あなたは本当にアイテムをスローしますか？");
				
				question.language.Add(mgr);
				
				
	//==============================================
				
			// helpbox
			
			mgr = new ClassString();
			
				// No money 0, no inventory space 1, no chest space 2. gwn_help_simple repeats the
				// texts of 0 and 1 at its indexes 0 and 2.
				mgr.text.Add("No money.");
				
				mgr.text.Add("There is no place in the inventory.");
				
				mgr.text.Add("There is no space in the trunk.");
				
				helpbox.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Не хватает денег.");
				
				mgr.text.Add("Нет места в инвентаре.");
				
				mgr.text.Add("Нет места в сундуке.");
				
				helpbox.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("没钱.");
				
				mgr.text.Add("有清单中没有任何地方.");
				
				mgr.text.Add("有在树干没有空间.");
				
				helpbox.language.Add(mgr);
				
			mgr = new ClassString();
			
				mgr.text.Add("お金がない。");
				
				mgr.text.Add("インベントリ内の場所がありません。");
				
				mgr.text.Add("トランク内のスペースはありません。");
				
				helpbox.language.Add(mgr);
				
			// health
			
			mgr = new ClassString();
			
				// Health 0, satiety 1, stamina 2.
				mgr.text.Add("Health");
				
				mgr.text.Add("Satiety");
				
				mgr.text.Add("Stamina");
				
				health.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Жизнь");
				
				mgr.text.Add("Сытость");
				
				mgr.text.Add("Энергия");
				
				health.language.Add(mgr);
				
                
			mgr = new ClassString();
				
				mgr.text.Add("健康");
				
				mgr.text.Add("果腹");
				
				mgr.text.Add("耐力");
				
				health.language.Add(mgr);
				
			mgr = new ClassString();
			
				mgr.text.Add("健康");
				
				mgr.text.Add("満腹");
				
				mgr.text.Add("スタミナ");
				
				health.language.Add(mgr);
				
			// menu
			
			mgr = new ClassString();
			
				// New game 0, continue 1, language 2, options 3, what's new 4.
				mgr.text.Add("New game");
				mgr.text.Add("Continue game");
				mgr.text.Add("Language");
				mgr.text.Add("Options");
				
				mgr.text.Add("What's new");
				
				menu.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Новая игра");
				mgr.text.Add("Продолжить игру");
				mgr.text.Add("Язык");
				mgr.text.Add("Опции");
				
				mgr.text.Add("Что нового");
				
				
				menu.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("新遊戲");
				mgr.text.Add("繼續遊戲");
				mgr.text.Add("語言");
				mgr.text.Add("選項");
				
				mgr.text.Add("什麼是新的");
				
				menu.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("新しいゲーム");
				mgr.text.Add("ゲームを続行");
				mgr.text.Add("言語");
				mgr.text.Add("オプション");
				
				mgr.text.Add("新着情報");
				
				menu.language.Add(mgr);
				
				
			// menu_language
			
			mgr = new ClassString();
			
				// All four rows of menu_language get these same four names in the same order.
				mgr.text.Add("English");
				
				mgr.text.Add("Русский");
				mgr.text.Add("中國");
					
				mgr.text.Add("日本の");
				
				menu_language.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("English");
				
				mgr.text.Add("Русский");
				
				mgr.text.Add("中國");
				
				mgr.text.Add("日本の");
				
				menu_language.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("English");
				
				mgr.text.Add("Русский");
				
				mgr.text.Add("中國");
				
				mgr.text.Add("日本の");
				
				menu_language.language.Add(mgr);
					
			mgr = new ClassString();
			
				mgr.text.Add("English");
				
				mgr.text.Add("Русский");
				mgr.text.Add("中國");
				
				mgr.text.Add("日本の");
				
				menu_language.language.Add(mgr);
				
				
			// menu_question
			
			mgr = new ClassString();
			
				// New game 0, continue 1, exit 2. Each prompt is a single entry, however many
				// sentences it holds.
				mgr.text.Add("Do you want to start a new game, all data will be lost? If after pressing <YES> nothing happens. Allow access to memory in the settings app.");
				mgr.text.Add("Do you want to continue the game?");
				
				mgr.text.Add("Do you want to exit the game?");
				
				menu_question.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Вы действительно хотите начать новую игру, все данные будут потеряны? Если после нажатия кнопки <ДА> ничего не происходит. Разрешите доступ к памяти в настройках приложения.");
				mgr.text.Add("Вы действительно хотите продолжить игру?");
				
				mgr.text.Add("Вы действительно хотите выйти из игры?");
				
				menu_question.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("你真的要開始一個新的遊戲，所有的數據都將丟失？");
				mgr.text.Add("你真的要繼續嗎？");
				
				mgr.text.Add("難道你真的想退出遊戲？");
				
				menu_question.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("あなたは本当にすべてのデータが失われます、新しいゲームを開始しますか？");
				mgr.text.Add("あなたが本当に続行しますか？");
				
				mgr.text.Add("あなたは本当にゲームを終了しますか？");
				
				menu_question.language.Add(mgr);
				
			// menu_button
			
			mgr = new ClassString();
			
				// Yes 0, no 1, back 2.
				mgr.text.Add("Yes");
				mgr.text.Add("No");
				
				mgr.text.Add("Back");
				
				menu_button.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Да");
				mgr.text.Add("Нет");
				
				mgr.text.Add("Назад");
				
				menu_button.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("是的");
				mgr.text.Add("沒有");
				
				mgr.text.Add("前");
				
				menu_button.language.Add(mgr);
				
			mgr = new ClassString();
			
				mgr.text.Add("はい");
				mgr.text.Add("いいえ");
				
				mgr.text.Add("前に");
				
				menu_button.language.Add(mgr);
				
			// menu_options
			
			mgr = new ClassString();
			
				// Indexes 0 to 2 are Game, Optimization and Default, 3 to 6 input and sound, 7 to
				// 14 graphics and battle settings, and 15 difficulty. gwn_difficulty names five
				// levels for that setting.
				mgr.text.Add("Game");
				mgr.text.Add("Optimization");
				mgr.text.Add("Default");
				
				mgr.text.Add("Sensitivity");
				
				mgr.text.Add("Volume");
				
				mgr.text.Add("Music volume");
				
				mgr.text.Add("Game speed");
				
				mgr.text.Add("Rain");
				
				mgr.text.Add("Draw distance");
				
				mgr.text.Add("Quality");
				
				mgr.text.Add("Grass and trees");
				
				mgr.text.Add("Battle size");
				
				mgr.text.Add("Mans in interior");
				
				mgr.text.Add("Interior");
				
				mgr.text.Add("Shadows");
				
				mgr.text.Add("Difficulty");
				
				
				// This is menu_options row 0, with sixteen entries. Each later row also has
				// sixteen.
				menu_options.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("Игра");
				mgr.text.Add("Оптимизация");
				mgr.text.Add("По умолчанию");
				
				mgr.text.Add("Чувствительность");
				
				mgr.text.Add("Громкость");
				
				mgr.text.Add("Громкость музыки");
				
				mgr.text.Add("Скорость игры");
				
				mgr.text.Add("Дождь");
				
				mgr.text.Add("Дистанция прорисовки");
				
				mgr.text.Add("Качество");
				
				mgr.text.Add("Трава и деревья");
				
				mgr.text.Add("Размер битвы");
				
				mgr.text.Add("Люди в интерьере");
				
				mgr.text.Add("Интерьер");
				
				mgr.text.Add("Тени");
				
				mgr.text.Add("Сложность");
				
				
				menu_options.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("游戏");
				mgr.text.Add("优化");
				mgr.text.Add("默认");
				
				mgr.text.Add("灵敏度");
				
				mgr.text.Add("卷");
				
				mgr.text.Add("音乐音量");
				
				mgr.text.Add("游戏速度");
				
				mgr.text.Add("雨");
				
				mgr.text.Add("绘制距离");
				
				mgr.text.Add("质量");
				
				mgr.text.Add("草");
				
				mgr.text.Add("战斗大小");
				
				mgr.text.Add("草和树木");
				
				mgr.text.Add("室内");
				
				mgr.text.Add("陰影");
				
				mgr.text.Add("困難");
				
				
				menu_options.language.Add(mgr);
				
				
			mgr = new ClassString();
			
				mgr.text.Add("ゲーム");
				mgr.text.Add("最適化");
				mgr.text.Add("デフォルト");
				
				mgr.text.Add("感度");
				
				mgr.text.Add("ボリューム");

				
				mgr.text.Add("音楽の音量");

				
				mgr.text.Add("ゲームの速度");
				
				mgr.text.Add("雨");
				
				mgr.text.Add("距離を描きます");
				
				mgr.text.Add("品質");
				
				mgr.text.Add("草");
				
				mgr.text.Add("バトルサイズ");
				
				mgr.text.Add("草木");
				
				mgr.text.Add("インテリア");
				
				mgr.text.Add("影");
				
				mgr.text.Add("困難");
				
				
				menu_options.language.Add(mgr);
				
				
//==============================================================
				
				
	//============================================
	
		// ТЕКСТ В ОКНАХ
	
	//============================================
	
		// gwn_other
		
		one = new ClassString();
		
		// Indexes 0 to 10 cover the starting place, hiring, diplomacy and battle, and 11 to 16
		// trade and transfer. 17 to 27 are conquest, result, siege and purchase messages, and 28
		// and 29 are a war phrase and a bought marker.
		one.text.Add("In what place you appear");
		one.text.Add("Recruit");
		one.text.Add("Upgrade");
		one.text.Add("union");
		one.text.Add("truce");
		one.text.Add("war");
		one.text.Add("Go");
		one.text.Add("Fight");
		one.text.Add("Auto fight");
		one.text.Add("your loss");
		one.text.Add("enemy loss");
		
		one.text.Add("To give");
		one.text.Add("Take");
		one.text.Add("All");
		one.text.Add("Take all");
		one.text.Add("Sell all");
		one.text.Add("Mode of sale");
		one.text.Add("You captured the city");
		one.text.Add("Next");
		one.text.Add("VICTORY");
		one.text.Add("LOSE");
		one.text.Add("Next fight");
		one.text.Add("Infighting");
		one.text.Add("Castle where you are in the siege.");
		one.text.Add("Defend");
		one.text.Add("You will have to pay.");
		one.text.Add("It is already purchased.");
		one.text.Add("Difficulty");
		
		// Index 28 begins with a space. Placing it straight after clan_name index 10 reads FRANCE
		// is at war with, with no separator added.
		one.text.Add(" is at war with");
		one.text.Add("Bought");
	
        // This is gwn_other row 0, with thirty entries.
        gwn_other.language.Add(one);
		
		
		one = new ClassString();
		
		one.text.Add("В каком месте вы появитесь");
		one.text.Add("Нанать");
		one.text.Add("Повысить");
		one.text.Add("союз");
		one.text.Add("мир");
		one.text.Add("война");
		one.text.Add("Идти");
		one.text.Add("Бой");
		one.text.Add("Авто бой");
		one.text.Add("ваши потери");
		one.text.Add("потери врага");
		
		one.text.Add("Отдать");
		one.text.Add("Забрать");
		one.text.Add("Все");
		one.text.Add("Забрать все");
		one.text.Add("Продать все");
		one.text.Add("Режим продажи");
		one.text.Add("Вы захватили город");
		one.text.Add("Далее");
		one.text.Add("ПОБЕДА");
		one.text.Add("ПОРАЖЕНИЕ");
		one.text.Add("Следующий бой");
		one.text.Add("Ближний бой");
		one.text.Add("Замок в котором вы находитесь в осаде.");
		one.text.Add("Защищать");
		one.text.Add("Вам придется заплатить.");
		one.text.Add("Это уже куплено.");
		one.text.Add("Сложность");
		
		// The row 1 form of index 28 keeps the leading space.
		one.text.Add(" в состоянии войны с");
		one.text.Add("Куплено");
	
        gwn_other.language.Add(one);
	
		
//============================================
		
		one = new ClassString();
		
		one.text.Add("在什麼地方你出現");
		one.text.Add("招");
		one.text.Add("升級");
		one.text.Add("工會");
		one.text.Add("休戰");
		one.text.Add("戰爭");
		one.text.Add("走");
		one.text.Add("鬥爭");
		one.text.Add("自動戰鬥");
		one.text.Add("你的損失");
		one.text.Add("敵人的損失");
		
		one.text.Add("為了讓");
		one.text.Add("採取");
		one.text.Add("所有");
		one.text.Add("採取一切");
		one.text.Add("賣掉所有");
		one.text.Add("銷售模式");
		one.text.Add("您拍下的城市");
		one.text.Add("下一個");
		one.text.Add("勝利");
		one.text.Add("失去");
		one.text.Add("下一場比賽");
		one.text.Add("內訌");
		one.text.Add("城堡您身在何處的圍困。");
		one.text.Add("保衛");
		one.text.Add("你將不得不支付。");
		one.text.Add("它已經購買。");
		one.text.Add("困難");
		
		one.text.Add(" 是在與戰爭");
		one.text.Add("買");
	
        gwn_other.language.Add(one);
		
		
		one = new ClassString();
		
		one.text.Add("どのような場所では、表示されます");
		one.text.Add("リクルート");
		one.text.Add("アップグレード");
		one.text.Add("組合");
		one.text.Add("休戦");
		one.text.Add("戦争");
		one.text.Add("行きます");
		one.text.Add("戦い");
		one.text.Add("オート戦い");
		one.text.Add("君の負け");
		one.text.Add("敵の損失");
		
		one.text.Add("与えるために");
		one.text.Add("取る");
		one.text.Add("すべて");
		one.text.Add("すべて取ります");
		one.text.Add("すべて売ります");
		one.text.Add("販売のモード");
		one.text.Add("あなたが街を撮影し");
		one.text.Add("次");
		one.text.Add("勝利");
		one.text.Add("失う");
		one.text.Add("次の戦い");
		one.text.Add("内紛");
		one.text.Add("城はあなたが包囲のどこにいますか。");
		one.text.Add("守る");
		one.text.Add("Yあなたが支払う必要があります。");
		one.text.Add("これは、既に購入されています。");
		one.text.Add("困難");
		
		one.text.Add(" 戦争中");
		one.text.Add("買った");
	
        gwn_other.language.Add(one);
	
	
//===============================================		
		
			
	//================================================
	
	// gwn_help
	
	
	one = new ClassString();
	
	// This row has indexes 0 to 13. Indexes 7 and 8 contain the thresholds 300 and 100 as text,
	// and 9 ends before any number.
	one.text.Add("There are no volunteers who want to join you.");
	one.text.Add("Do you want to swear allegiance to this clan?");
	one.text.Add("Do you want to refuse the oath? It will be regarded as betrayal.");
	one.text.Add("First refuse the oath of your clan.");
	one.text.Add("You won the battle.");
	one.text.Add("You lost the battle.");
	one.text.Add("You're not the king. You have no possessions.");
	// The figure 300 here and the 100 below are typed into every row separately, so a new
	// threshold has to be edited in all four rows.
	one.text.Add("Need fame more than 300.");
	one.text.Add("Need respect more than 100.");
	one.text.Add("Need right to the throne more than");
	one.text.Add("You supported a lot of lords. Do you want to be king?");
	one.text.Add("You become king of this clan.");
	one.text.Add("You want to abdicate?");
	one.text.Add("Not enough space on the ships. You will sail very slowly if you do not buy more ships.");
	
	gwn_help.language.Add(one);
	
	
	one = new ClassString();
	
	one.text.Add("Нет добровольцев, которые хотят к вам присоединится.");
	one.text.Add("Вы действительно хотите присягнуть этому клану?");
	one.text.Add("Вы действительно хотите отказаться от присяги? Это будет расцениваться как предательство.");
	one.text.Add("Сначала откажитесь от присяги своего клана.");
	one.text.Add("Вы выиграли битву.");
	one.text.Add("Вы проиграли битву.");
	one.text.Add("Вы не король. У вас нет владений.");
	one.text.Add("Необходимо известность более 300.");
	one.text.Add("Необходимо уважение более 100.");
	one.text.Add("Необходимо право на трон более");
	one.text.Add("Вас поддержало много лордов. Вы действительно хотите стать королем?");
	one.text.Add("Вы стали королем этого клана.");
	one.text.Add("Вы хотите отказаться от престола?");
    one.text.Add("Не хватает места на кораблях. Вы будете плыть очень медленно если не купите еще кораблей.");
	
	gwn_help.language.Add(one);
	
	
	one = new ClassString();
	
	one.text.Add("有沒有志願者誰想要加入你們。");
	one.text.Add("你要宣誓效忠這個戰隊？");
	one.text.Add("你想拒絕的誓言？這將被視為背叛。");
	one.text.Add("首先拒絕你的戰隊的誓言。");
	one.text.Add("您贏得了這場戰鬥。");
	one.text.Add("你敗了。");
	one.text.Add("你不是國王。你有沒有財產。");
	one.text.Add("需要名望超過300");
	one.text.Add("需要尊重100多。");
	one.text.Add("需要權利的寶座超過");
	one.text.Add("你支持了很多領主。 你想成為國王嗎？");
	one.text.Add("你成為這個氏族的王。");
	one.text.Add("你想放棄？");
	one.text.Add("船上沒有足夠的空間。 如果你不買更多的船隻，你會非常緩慢地航行。");
	
	gwn_help.language.Add(one);
	
		
	
	one = new ClassString();
	
	one.text.Add("あなたに参加したい何のボランティアはありません。");
	one.text.Add("あなたはこの一族に忠誠を誓うしますか？");
	one.text.Add("あなたは、宣誓を拒否しますか？それは裏切りとみなされます。");
	one.text.Add("まず、あなたの一族の宣誓を拒否。");
	one.text.Add("あなたは戦いに勝ちました。");
	one.text.Add("あなたは戦いを失いました。");
	one.text.Add("あなたは王ではないです。あなたは何の財産を持っていません。");
	one.text.Add("300よりも名声をより必要とします。");
	one.text.Add("100以上を尊重する必要があります。");
	one.text.Add("より多くの王位への権利必要があります");
	one.text.Add("あなたは領主の多くをサポートしていました。あなたが王になりたいですか？");
	one.text.Add("あなたはこの一族の王になります。");
	one.text.Add("あなたは退位したいですか？");
	one.text.Add("船に十分なスペースがありません。 船をもっと買わなければ、あなたは非常にゆっくりと航行するでしょう。");
	
	gwn_help.language.Add(one);


//===========================
	
	
	// gwn_help_simple
	
	
	one = new ClassString();
	
	// No money 0, soldiers cannot be taken 1, no inventory space 2.
	one.text.Add("No money.");
	one.text.Add("You can't take the soldiers.");
	one.text.Add("There is no place in the inventory.");
	
	gwn_help_simple.language.Add(one);
	
	
	one = new ClassString();
	
	one.text.Add("Не хватает денег.");
	one.text.Add("Вы не можете забирать солдат.");
	one.text.Add("Нет места в инвентаре.");
	
	gwn_help_simple.language.Add(one);
	
	
	one = new ClassString();
	
	one.text.Add("没钱.");
	one.text.Add("Вы не можете забирать солдат.");
	one.text.Add("有清单中没有任何地方.");
	
	gwn_help_simple.language.Add(one);
	
	one = new ClassString();
	
	one.text.Add("お金がない。");
	one.text.Add("Вы не можете забирать солдат.");
	one.text.Add("インベントリ内の場所がありません。");
	
	gwn_help_simple.language.Add(one);
	
	
	
	
//===============================================

		// gwn_war
		
		
		one = new ClassString();
		
		// Declare war 0, make peace 1, create union 2. This is the reverse of gwn_other 3 to 5
		// (union, truce, war), so entry i here matches gwn_other 5 − i, and war is 0 here and 5
		// there.
		one.text.Add("declares war");
        one.text.Add("makes peace with");
        one.text.Add("creates a union with");
		
		gwn_war.language.Add(one);
		
		
		one = new ClassString();
		
		one.text.Add("объявляет войну");
        one.text.Add("заключает мир с");
        one.text.Add("создает союз с");
		
		gwn_war.language.Add(one);
		
		one = new ClassString();
		
		one.text.Add("宣戰");
        one.text.Add("使和平");
        one.text.Add("創建了工會");
		
		gwn_war.language.Add(one);
		
		one = new ClassString();
		
		one.text.Add("戦争を宣言する");
        one.text.Add("との平和を作ります");
        one.text.Add("組合とを作成し、");
		
		gwn_war.language.Add(one);
		
		
//================================================
		
		// gwn_profit
		
		
		one = new ClassString();
		
		// Indexes 0 and 1 are wage costs, 2 and 3 income from holdings, 4 debt, and 5 to 9
		// business income.
		one.text.Add("the salaries of the soldiers");
		
		one.text.Add("the salaries of the soldiers in the castle");
		
		one.text.Add("income from castles");
	
		one.text.Add("income from towns");
		
		one.text.Add("dept");
		
		// Indexes 5 to 9 follow gwn_bisnes order: building b there has its income caption at b + 5
		// here, so Windmill at 3 pairs with income from windmills at 8.
		one.text.Add("income from coops");
		one.text.Add("income from pigs");
		one.text.Add("income from stables");
		one.text.Add("income from windmills");
		one.text.Add("income from sawmills");
		
		gwn_profit.language.Add(one);
		
		
		
	one = new ClassString();
		
		one.text.Add("жалование солдатам");
		
		one.text.Add("жалование солдатам в замке");
		
		one.text.Add("доход с замков");
	
		one.text.Add("доход с городов");
		
		one.text.Add("долг");
		
		one.text.Add("доход с курятников");
		one.text.Add("доход со свинарников");
		one.text.Add("доход с конюшен");
		one.text.Add("доход с мельниц");
		one.text.Add("доход с лесопилок");
		
		gwn_profit.language.Add(one);
		
		
		one = new ClassString();
		
		one.text.Add("士兵的薪水");
		
		one.text.Add("士兵們在城堡的工資");
		
		one.text.Add("從城堡收入");
	
		one.text.Add("從城鎮收入");
		
		one.text.Add("債務");
		
		one.text.Add("從雞收入");
		one.text.Add("豬的收入");
		one.text.Add("馬厩收入");
		one.text.Add("來自風車的收入");
		one.text.Add("鋸木廠的收入");
		
		gwn_profit.language.Add(one);
		
		
		one = new ClassString();
		
		one.text.Add("兵士の給与");
		
		one.text.Add("城での兵士の給与");
		
		one.text.Add("城からの収入");
	
		one.text.Add("町からの収入");
		
		one.text.Add("借金");
		
		one.text.Add("鶏からの収入");
		one.text.Add("豚からの収入");
		one.text.Add("厩舎からの収入");
		one.text.Add("風車からの収入");
		one.text.Add("製材所得");
		
		gwn_profit.language.Add(one);
		
		

		
//====================================


		//gwn_mail


		one = new ClassString();
		
		// Both entries lack a subject: 0 reports an attack that has happened and 1 an attack on
		// the way.
		one.text.Add("attacked your castle");
		one.text.Add("It is going to attack your castle");
		
		
		gwn_mail.language.Add(one);
		
		one = new ClassString();
		
		one.text.Add("атаковали ваш замок");
		one.text.Add("собирается напасть на ваш замок");
				
		
		gwn_mail.language.Add(one);
		
		
		one = new ClassString();
		
		one.text.Add("攻擊你的城堡");
		one.text.Add("它要攻击你的城堡");
		
		
		gwn_mail.language.Add(one);
		
		
		one = new ClassString();
		
		one.text.Add("お城を攻撃");
		one.text.Add("Iでは攻撃のお城");
		
		
		gwn_mail.language.Add(one);
		
//=========================================
	
	// global_menu
	
	one = new ClassString();

		// Each row has eight tab labels, from Menu at 0 to index 7.
		one.text.Add("Menu");
		one.text.Add("Map");
		one.text.Add("Squad");
		one.text.Add("Clans");
		one.text.Add("Save");
		one.text.Add("Player");
		one.text.Add("Invent");
		// Index 7 holds the same text in all four rows.
		one.text.Add("reset");

	global_menu.language.Add(one);


	one = new ClassString();

		one.text.Add("Меню");
		one.text.Add("Карта");
		one.text.Add("Отряд");
		one.text.Add("Кланы");
		one.text.Add("Сохр.");
		one.text.Add("Игрок");
		one.text.Add("Инвент.");
		one.text.Add("reset");

	global_menu.language.Add(one);


	one = new ClassString();

		one.text.Add("菜單");
		one.text.Add("地圖");
		one.text.Add("隊");
		one.text.Add("氏族");
		one.text.Add("保存");
		one.text.Add("播放器");
		one.text.Add("庫存");
		one.text.Add("reset");

	global_menu.language.Add(one);


	one = new ClassString();

		one.text.Add("メニュー");
		one.text.Add("地図");
		one.text.Add("分隊");
		one.text.Add("氏族");
		one.text.Add("セーブ");
		one.text.Add("プレーヤー");
		one.text.Add("インベントリ");
		one.text.Add("reset");

	global_menu.language.Add(one);
	
//=========================================
	
	// gwn_town
	
	one = new ClassString();

		// Indexes 0 to 4 are town services, 5 and 6 wait and control, and 7 ships.
		one.text.Add("Recruit soldiers");
		one.text.Add("Tavern");
		one.text.Add("Market");
		one.text.Add("Oath");
		one.text.Add("Fight / Squad");

		
		one.text.Add("Wait");
		one.text.Add("Control");
        one.text.Add("Ships");
        
		
		// Index 8 ends the row, giving nine entries in every row.
		one.text.Add("Buy land");
		

	gwn_town.language.Add(one);


	one = new ClassString();

		
		one.text.Add("Нанять солдат");
		one.text.Add("Таверна");
		one.text.Add("Рынок");
		one.text.Add("Присяга");
		one.text.Add("Бой / Отряд");


		one.text.Add("Ждать");
		one.text.Add("Управление");
        one.text.Add("Корабли");
        
		one.text.Add("Купить землю");
		

	gwn_town.language.Add(one);


	one = new ClassString();

		one.text.Add("招募士兵");
		one.text.Add("酒館");
		one.text.Add("市場");
		one.text.Add("誓言");
		one.text.Add("鬥爭 / 隊");


		one.text.Add("白");
		one.text.Add("控制");
        one.text.Add("船");
        
		one.text.Add("買地");
		

	gwn_town.language.Add(one);
	
	
	one = new ClassString();

		one.text.Add("リクルートの兵士");
		one.text.Add("居酒屋");
		one.text.Add("市場");
		one.text.Add("誓い");
		one.text.Add("戦い / 分隊");


		one.text.Add("ホワイト");
		one.text.Add("コントロール");
        one.text.Add("船");
        
		one.text.Add("土地を購入する");
		

	gwn_town.language.Add(one);
	
	
//=============================================
		
		// gwn_open_windows
		
		one = new ClassString();
			
			// These are the shop window tabs. Armor 0, Weapon 1, Siege weapons 3 and Horse stable
			// 4 match shop_objects elements 0, 1, 2 and 3, with Sell at 2 between them. So element
			// s maps to tab s when s is below 2, and to s + 1 from 2 on.
			one.text.Add("Armor");
			one.text.Add("Weapon");
			one.text.Add("Sell");
			one.text.Add("Siege weapons");
			one.text.Add("Horse stable");
			
		// gwn_open_windows needs at least two non-null elements before Awake. Element 0 gets these
		// rows and element 1 the next set; a shorter array throws here and stops the rest of
		// Awake.
		gwn_open_windows[0].language.Add(one);
		
		
		one = new ClassString();
		
		one.text.Add("Броня");
		one.text.Add("Оружие");
		one.text.Add("Продать");
		one.text.Add("Осадные оружия");
		one.text.Add("Конюшня");
		
		gwn_open_windows[0].language.Add(one);
		
		one = new ClassString();
		
		one.text.Add("盔甲");
		one.text.Add("武器");
		one.text.Add("賣");
		one.text.Add("攻城武器");
		one.text.Add("馬穩");
		
		gwn_open_windows[0].language.Add(one);
		
		one = new ClassString();
		
		one.text.Add("鎧");
		one.text.Add("武器");
		one.text.Add("売る");
		one.text.Add("攻城兵器");
		one.text.Add("安定した馬");
		
		gwn_open_windows[0].language.Add(one);
		
	
		one = new ClassString();
			
			// Element 1 holds Level at 0 and Info at 1, two entries per row.
			one.text.Add("Level");
		
			one.text.Add("Info");
		
		gwn_open_windows[1].language.Add(one);
		
		
		one = new ClassString();
		
		one.text.Add("Уровень");
		one.text.Add("Информация");
		
		gwn_open_windows[1].language.Add(one);
		
		one = new ClassString();
		
		one.text.Add("水平");
		one.text.Add("信息");
		
		gwn_open_windows[1].language.Add(one);
		
		one = new ClassString();
		
		one.text.Add("レベル");
		one.text.Add("インフォ");
		
		gwn_open_windows[1].language.Add(one);
		
		
	//========================================
			
	
    // gwn_town_loss
    
    	
		one = new ClassString();
		
			// Free recruit 0, paid recruit 1, no recruit 2. The labels at the same indexes in
			// gwn_town_loss_button name these three modes.
			one.text.Add("A recruit of soldiers will be free. You will only be able to give its soldiers the city.");
			
			one.text.Add("A recruit of soldiers will be paid. You can give and withdraw troops from the city.");

			one.text.Add("No recruit of soldiers. You can give and withdraw troops from the city.");
			
		gwn_town_loss.language.Add(one);
		
		
		one = new ClassString();
		
			one.text.Add("Набор солдат будет бесплатным. Вы сможете только отдавать своих солдат городу.");
			
			one.text.Add("Набор солдат будет платным. Вы сможете отдавать и забирать солдат из города.");

			one.text.Add("Нет набора солдат. Вы сможете отдавать и забирать солдат из города.");
			
		gwn_town_loss.language.Add(one);
		
		
		one = new ClassString();
		
			one.text.Add("戰士一招是免費的。您只能夠給其士兵的城市。");
			
			one.text.Add("戰士一招將支付。你可以給從城市撤軍。");

			one.text.Add("兵無招。你可以給從城市撤軍。");
			
		gwn_town_loss.language.Add(one);
		
		
		one = new ClassString();
		
			one.text.Add("兵士の募集は無料となります。あなただけの、その兵士たちの街を与えることができるようになります。");
			
			one.text.Add("兵士の募集が支払われます。あなたが与え、市から軍隊を撤退することができます。");

			one.text.Add("兵士の募集は行ないません。あなたが与え、市から軍隊を撤退することができます。");
			
		gwn_town_loss.language.Add(one);

	
	
		one = new ClassString();

			// These labels run in the same order as the gwn_town_loss descriptions above.
			one.text.Add("Free recruit");
			one.text.Add("Paid recruit");
			one.text.Add("No recruit");

		gwn_town_loss_button.language.Add(one);


		one = new ClassString();
		
			one.text.Add("Бесплатный набор");
			one.text.Add("Платный набор");
			one.text.Add("Нет набора");

		gwn_town_loss_button.language.Add(one);


		one = new ClassString();
		
			one.text.Add("免費招募士兵");
			one.text.Add("支付士兵招募");
			one.text.Add("無招兵");

		gwn_town_loss_button.language.Add(one);
		
		one = new ClassString();
		
			one.text.Add("無料リクルートの兵士");
			one.text.Add("有料のリクルートの兵士");
			one.text.Add("何リクルートの兵士はありません");

		gwn_town_loss_button.language.Add(one);
		
//=============================================
		
		// gwn_army
		
		one = new ClassString();
		
		// Indexes 0 to 4 cover attack planning, 5 is a note about lords who will not come, and 6
		// and 7 cover defence.
		one.text.Add("Attack");
		one.text.Add("Meet here");
		one.text.Add("Attack castle");
		one.text.Add("Enemy castles");
		one.text.Add("The number of Lords");
		one.text.Add("If the Lord in battle or has not enough soldiers, it will not come.");
		one.text.Add("Defend castle");
		one.text.Add("Your castles");
		
		gwn_army.language.Add(one);
		
		one = new ClassString();
		
		one.text.Add("Атаковать");
		one.text.Add("Собраться сдесь");
		one.text.Add("Атаковать замок");
		one.text.Add("Замки врагов");
		one.text.Add("Количество лордов");
		one.text.Add("Если лорд в битве или у него не хватает солдат, то он не прийдет.");
		one.text.Add("Защищать замок");
		one.text.Add("Ваши замки");
		
		gwn_army.language.Add(one);

		one = new ClassString();
		
		one.text.Add("攻击");
		one.text.Add("在這裡開會");
		one.text.Add("攻擊城堡");
		one.text.Add("敵人的城堡");
		one.text.Add("首領的數目");
		one.text.Add("如果主在戰鬥中還是沒有足夠的士兵，也不會來.");
		one.text.Add("保衛城堡");
		one.text.Add("你的城堡");
		
		gwn_army.language.Add(one);
		
		one = new ClassString();
		
		one.text.Add("攻撃");
		one.text.Add("ここに会います");
		one.text.Add("攻撃城");
		one.text.Add("敵の城");
		one.text.Add("領主の数");
		one.text.Add("戦闘での主の場合、または十分な兵士たちは、それが来ることはありませんされていません.");
		one.text.Add("城を守ります");
		one.text.Add("Yあなたの城");
		
		gwn_army.language.Add(one);
		
//==========================================
	
	// gwn_king
	
		one = new ClassString();
		
		// Army 0, declare war 1, make peace 2, give up the throne 3.
		one.text.Add("Army");
		one.text.Add("Declare a war");
		one.text.Add("Make peace");
		one.text.Add("To give up the throne");
		
		gwn_king.language.Add(one);
		
		one = new ClassString();
		
		one.text.Add("Армия");
		one.text.Add("Объявить войну");
		one.text.Add("Заключить мир");
		one.text.Add("Отказаться от трона");
		
		gwn_king.language.Add(one);
		
		one = new ClassString();
		
		one.text.Add("軍隊");
		one.text.Add("宣戰");
		one.text.Add("媾和");
		one.text.Add("放棄寶座");
		
		gwn_king.language.Add(one);
		
		one = new ClassString();
		
		one.text.Add("軍");
		one.text.Add("戦争を宣言する");
		one.text.Add("和睦します");
		one.text.Add("王位を放棄するには");
		
		gwn_king.language.Add(one);
		
//================================================
		
		// gwn_info
		
		one = new ClassString();
		
			// Fame 0 and respect 1 are the quantities whose thresholds gwn_help 7 and 8 state as
			// more than 300 and 100. The right to the throne at 2 is the one named at gwn_help 9.
			one.text.Add("Fame");
			one.text.Add("Respect");
			one.text.Add("The right to the throne");
			
		
		gwn_info.language.Add(one);
		
		one = new ClassString();
		
			one.text.Add("Известность");
			one.text.Add("Уважение");
			one.text.Add("Право на трон");
			
		gwn_info.language.Add(one);
		
		one = new ClassString();
		
			one.text.Add("名聲");
			one.text.Add("尊重");
			one.text.Add("權利的寶座");
			
		gwn_info.language.Add(one);
		
		one = new ClassString();
		
			one.text.Add("名声");
			one.text.Add("尊敬");
			one.text.Add("王位への権利");
			
		gwn_info.language.Add(one);
		
//======================================
		
		// gwn_dialog
		
		one = new ClassString();
		
			// Indexes 0 and 1 are the player's topic choices, and 2 to 4 are replies. 5 and 6
			// refuse for low fame and low respect, matching gwn_help 7 and 8.
			one.text.Add("Tell us about yourself");			        
			one.text.Add("I'm going to be king");			        
			one.text.Add("Hello. Can I help you?");			        
			one.text.Add("Nice to meet you");			        
			one.text.Add("You told me about yourself");			        
			
			// These two lines sit at indexes 5 and 6.
			one.text.Add("You do not have great fame. I don't trust you.");			        
			one.text.Add("You have no respect among the lords.");			        		
			
			// Index 7 is the request for support, 8 to 10 are the three answers to it, 11 an
			// attack option, and 12 the reply when the player is already king.
			one.text.Add("Support my desire to become a king");			        
			one.text.Add("I support you. And what would you became king.");			        
			one.text.Add("You're an impostor and conspirator. You need to execute.");			        
			one.text.Add("I've already supported.");			        
			one.text.Add("Attack / Squad");			        
			one.text.Add("You're the king.");			        
			
		gwn_dialog.language.Add(one);
		
		
		one = new ClassString();
		
			one.text.Add("Рассказать о себе");
			one.text.Add("Я собираюсь стать королем");
			one.text.Add("Здравствуй. Чего надо?");
			one.text.Add("Очень интересно, но может ты отстанешь от меня и я пойду по своим делам.");
			one.text.Add("Ты мне уже рассказывал о себе, ты че забыл что ли?");

			one.text.Add("Тебя ни кто не знает. Я тебе не доверяю.");
			one.text.Add("Тебя ни кто не уважает. Пшел вон отсюда, пес смердячий.");

			one.text.Add("Поддержи мое желание стать королем");
			one.text.Add("Я тебя поддерживаю. И хочу что бы ты стал королем.");
			one.text.Add("Ты самозванец и заговорщик. Тебя нужно посадить на кол.");
			one.text.Add("Я тебя уже поддержал.");
			one.text.Add("Атаковать / Отряд");
			one.text.Add("Ты уже король.");
			
		gwn_dialog.language.Add(one);
		
		one = new ClassString();
		
			one.text.Add("告訴我們你自己");
			one.text.Add("我要成為國王");
			one.text.Add("你好。 我能幫你嗎？");
			one.text.Add("很高興見到你");
			one.text.Add("你告訴我你自己");

			one.text.Add("你沒有偉大的名聲。 我不相信你。");
			one.text.Add("你不尊重主人。");

			one.text.Add("支持我成為一個國王的願望");
			one.text.Add("我支持你。 你會成為什麼國王。");
			one.text.Add("你是一個冒犯者和陰謀者。 你需要執行。");
			one.text.Add("我已經支持。");
			one.text.Add("攻擊/小隊");
			one.text.Add("你是國王。");
			
		gwn_dialog.language.Add(one);
		
		one = new ClassString();
		
			one.text.Add("自分自身について教えてください");
			one.text.Add("私は王であることを行っています");
			one.text.Add("こんにちは。あなたがそこに助けることができますか？");
			one.text.Add("はじめまして");
			one.text.Add("あなたは自分自身について教えてくれました");

			one.text.Add("あなたは偉大な名声を持っていません。私はあなたを信頼していません。");
			one.text.Add("あなたは主の間には敬意を持っていません。");

			one.text.Add("王になるために私の願望をサポートしています");
			one.text.Add("私はあなたをサポートしています。そして、何を、あなたは王となっただろう。");
			one.text.Add("あなたは詐欺師と共謀しています。あなたが実行する必要があります。");
			one.text.Add("私はすでにサポートされました。");
			one.text.Add("アタック/分隊");
			one.text.Add("あなたは王です。");
			
		gwn_dialog.language.Add(one);
		
		
		
//================================================
		
		// gwn_difficulty
		
		one = new ClassString();		           
			
			// Lowest is at 0 and highest at 4, so a difficulty level counted from 0 reads straight
			// off this row.
			one.text.Add("Very low");
			one.text.Add("Low");
			one.text.Add("Middle");
			one.text.Add("High");
			one.text.Add("Very hight");
			
		gwn_difficulty.language.Add(one);
		
		one = new ClassString();		           
			
			one.text.Add("Оч. легко");
			one.text.Add("Легко");
			one.text.Add("Средне");
			one.text.Add("Сложно");
			one.text.Add("Оч. сложно");
			
		gwn_difficulty.language.Add(one);
		
		one = new ClassString();		           
			
			one.text.Add("非常低");
			one.text.Add("低");
			one.text.Add("中間");
			one.text.Add("高");
			one.text.Add("很高");
			
		gwn_difficulty.language.Add(one);
		
		one = new ClassString();		           
			
			one.text.Add("とても低い");
			one.text.Add("低い");
			one.text.Add("中間");
			one.text.Add("高い");
			one.text.Add("すごく高い");
			
		gwn_difficulty.language.Add(one);
		
		
		
//===============================================
		
		// gwn_bisnes
		
		one = new ClassString();		           
			
			// Building b here has its income caption at gwn_profit b + 5: Coop 0 pairs with 5, and
			// Sawmill 4 with 9.
			one.text.Add("Coop");
			one.text.Add("Pigsty");
			one.text.Add("Stable");
			one.text.Add("Windmill");
			one.text.Add("Sawmill");
			
		gwn_bisnes.language.Add(one);
		
		one = new ClassString();		           
			
			one.text.Add("Курятник");
			one.text.Add("Свинарник");
			one.text.Add("Конюшня");
			one.text.Add("Мельница");
			one.text.Add("Лесопилка");
			
		gwn_bisnes.language.Add(one);
		
		one = new ClassString();		           
			
			one.text.Add("雞舍");
			one.text.Add("圊");
			one.text.Add("穩定");
			one.text.Add("風車");
			one.text.Add("鋸木廠");
			
		gwn_bisnes.language.Add(one);
		
		one = new ClassString();		           
			
			one.text.Add("コープ");
			one.text.Add("ピグティ");
			one.text.Add("安定");
			one.text.Add("風車");
			one.text.Add("ソーミル");
			
		// This is the last table filled. A missing field or array element earlier would have
		// stopped Awake before this point, leaving this and every later table without its four
		// rows.
		gwn_bisnes.language.Add(one);
		
	}
	

}
