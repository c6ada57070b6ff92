/*
 * Builds two fixed in-memory lookup tables each time an instance is created: one maps integer
 * method ids to Method objects, and the other maps "$"-prefixed name keys to display strings. The
 * constructor fills the name table first and the id table second. Neither fill reads the other
 * table, so both dictionaries are complete once the constructor returns. Many Method entries carry
 * a "$" name such as "$CSB", which is also a key in the name table. A caller can therefore go from
 * an id to its Method, and from that name to a display text such as "COD". Every entry is a
 * literal in this code, so changing the catalog means editing these lists.
 */
using System;
using System.Collections.Generic;

namespace ProveConnect.Helper
{
    /// <summary>
    /// Does nothing beyond construction. Each instance builds its own separate copies of both
    /// dictionaries, so creating several instances repeats every Add call and every object it
    /// creates.
    /// </summary>
    public class MethodHelper
    {
        /// <summary>
        /// Keyed by method id. In every Add in SetupMethods, the key and the Method's third
        /// argument are the same number, e.g. key 105 with new Method("114895", "$CSB", 105). The
        /// setter is public, so a caller can replace the whole dictionary, and a replacement need
        /// not keep that match. Reading an id that was never added, such as 9078, through the
        /// indexer throws KeyNotFoundException. TryGetValue or ContainsKey avoid the exception.
        /// </summary>
        public Dictionary<int, Method> Methods { get; set; }

        /// <summary>
        /// Uses the default string comparer, which is ordinal and case-sensitive. A lookup must
        /// therefore match the key exactly, including the leading "$", inner spaces and accented
        /// letters: "$chlor" finds nothing where "$Chlor" does. Every key added in
        /// SetupLocalization starts with "$". A method name without that prefix, such as "CRM 0.250
        /// NH4" or "ADMI10", never has an entry here. The setter is public, so callers may swap in
        /// a different table.
        /// </summary>
        public Dictionary<String, String> MethodLocalization { get; set; }

        /// <summary>
        /// When this returns, both properties hold new, filled dictionaries. Both fills use
        /// Dictionary.Add, which throws ArgumentException on a repeated key. A duplicate literal
        /// added to either list therefore makes construction fail, instead of one entry silently
        /// replacing the other.
        /// </summary>
        public MethodHelper()
        {
            // The order of these two calls is not required by the data. SetupLocalization and
            // SetupMethods each create and fill only their own dictionary and read nothing from
            // the other, so swapping the calls gives the same result. If one throws on a duplicate
            // key, the other may not have run yet.
            SetupLocalization();
            SetupMethods();
        }

        /// <summary>
        /// Replaces Methods with a new dictionary holding the whole catalog. Only the ids are
        /// unique; the other two arguments repeat. The first string is shared by several entries
        /// (e.g. "114676" for ids 9020, 9030 and 9031), is "App" for many entries, and is
        /// "86/87/88" for 194 and 306, so it cannot serve as a key. Names repeat as well, e.g.
        /// "$CSB" for ids 14, 23, 24, 31, 93, 94, 105, 209 and 211.
        /// </summary>
        private void SetupMethods()
        {
            // The property is assigned before any Add, so every Add below goes into this new
            // instance, and any dictionary set earlier is no longer referenced by Methods.
            Methods = new Dictionary<int, Method>();
            //PhotoCheck
            Methods.Add(9001, new Method("114693", "Photocheck", 9001));
            // Names in this 9000 block are stored verbatim and mostly lack the "$" prefix, e.g.
            // "UV-VIS Standard 1" and "CombiCheck 10". Without that prefix they have no key in
            // MethodLocalization.
            Methods.Add(9002, new Method("108160", "UV-VIS Standard 1", 9002));
            Methods.Add(9003, new Method("104660", "UV-VIS Standard 1A", 9003));
            Methods.Add(9020, new Method("114676", "CombiCheck 10", 9020));
            Methods.Add(9021, new Method("114675", "CombiCheck 20", 9021));
            Methods.Add(9022, new Method("114677", "CombiCheck 30", 9022));
            Methods.Add(9023, new Method("114692", "CombiCheck 40", 9023));
            Methods.Add(9024, new Method("114695", "CombiCheck 50", 9024));
            Methods.Add(9025, new Method("114696", "CombiCheck 60", 9025));
            Methods.Add(9026, new Method("114689", "CombiCheck 70", 9026));
            Methods.Add(9027, new Method("114738", "CombiCheck 80", 9027));
            Methods.Add(9028, new Method("118700", "CombiCheck 90", 9028));
            Methods.Add(9029, new Method("118701", "CombiCheck100", 9029));
            // Ids 9030 and 9031 reuse the first argument "114676" from id 9020. Only the id and
            // the name tell these three entries apart.
            Methods.Add(9030, new Method("114676", "CC10 10/20mm", 9030));
            Methods.Add(9031, new Method("114676", "CC10 50mm", 9031));
            Methods.Add(9040, new Method("132227", "CRM 0.250 NH4", 9040));
            Methods.Add(9041, new Method("125022", "CRM 0.400 NH4-N", 9041));
            Methods.Add(9042, new Method("125023", "CRM 1.00 NH4-N", 9042));
            Methods.Add(9043, new Method("125024", "CRM 2.00 NH4-N", 9043));
            Methods.Add(9044, new Method("125025", "CRM 6.00 NH4-N", 9044));
            Methods.Add(9045, new Method("125026", "CRM 12.0 NH4-N", 9045));
            Methods.Add(9046, new Method("125027", "CRM 50.0 NH4-N", 9046));
            // Of the CRM entries, only ids 9047 to 9054 carry a "$" prefix. Each of these eight
            // names is a key in MethodLocalization whose value is the same text without the "$",
            // e.g. "$CRM 100 COD" maps to "CRM 100 COD". The other CRM names, such as those of
            // 9040 to 9046, have no matching key.
            Methods.Add(9047, new Method("125028", "$CRM 20.0 COD", 9047));
            Methods.Add(9048, new Method("125029", "$CRM 100 COD", 9048));
            Methods.Add(9049, new Method("125030", "$CRM 200 COD", 9049));
            Methods.Add(9050, new Method("125031", "$CRM 400 COD", 9050));
            Methods.Add(9051, new Method("125032", "$CRM 1000 COD", 9051));
            Methods.Add(9052, new Method("125033", "$CRM 2000 COD", 9052));
            Methods.Add(9053, new Method("125034", "$CRM 8000 COD", 9053));
            Methods.Add(9054, new Method("125035", "$CRM 50000 COD", 9054));
            Methods.Add(9055, new Method("125036", "CRM 0.500 NO3-N", 9055));
            Methods.Add(9056, new Method("125037", "CRM 2.50 NO3-N", 9056));
            Methods.Add(9057, new Method("125038", "CRM 15.0 NO3-N", 9057));
            Methods.Add(9058, new Method("125039", "CRM 40.0 NO3-N", 9058));
            Methods.Add(9059, new Method("125040", "CRM 200 NO3-N", 9059));
            Methods.Add(9060, new Method("125041", "CRM 0.200 NO2-N", 9060));
            Methods.Add(9061, new Method("125042", "CRM 40.0 NO2-N", 9061));
            Methods.Add(9062, new Method("125043", "CRM 2.50 N", 9062));
            Methods.Add(9063, new Method("125044", "CRM 12.0 N", 9063));
            Methods.Add(9064, new Method("125045", "CRM 100 N", 9064));
            Methods.Add(9065, new Method("125046", "CRM 0.400 P", 9065));
            Methods.Add(9066, new Method("125047", "CRM 4.00 P", 9066));
            Methods.Add(9067, new Method("125048", "CRM 15.0 P", 9067));
            Methods.Add(9068, new Method("125049", "CRM 75.0 P", 9068));
            Methods.Add(9069, new Method("125050", "CRM 40.0 SO4", 9069));
            Methods.Add(9070, new Method("125051", "CRM 125 SO4", 9070));
            Methods.Add(9071, new Method("125052", "CRM 400 SO4", 9071));
            Methods.Add(9072, new Method("125053", "CRM 800 SO4", 9072));
            Methods.Add(9073, new Method("132240", "CRM 1.00 NO3", 9073));
            Methods.Add(9074, new Method("132241", "CRM 10.0 NO3", 9074));
            Methods.Add(9075, new Method("132242", "CRM 50.0 NO3", 9075));
            Methods.Add(9076, new Method("132226", "CRM 0.050 Al", 9076));
            Methods.Add(9077, new Method("132225", "CRM 0.200 Al", 9077));
            // The CRM ids rise but skip numbers: 9078 to 9081, 9098 to 9101, 9109, 9110, 9113 and
            // 9114 are never added, so a lookup for any of them finds no entry.
            Methods.Add(9082, new Method("132234", "CRM 0.200 F", 9082));
            Methods.Add(9083, new Method("132233", "CRM 0.50 F", 9083));
            Methods.Add(9084, new Method("132235", "CRM 1.00 F", 9084));
            Methods.Add(9085, new Method("132236", "CRM 1.50 F", 9085));
            Methods.Add(9086, new Method("132237", "CRM 0.050 Mn", 9086));
            Methods.Add(9087, new Method("132238", "CRM 0.200 Mn", 9087));
            Methods.Add(9088, new Method("132239", "CRM 1.00 Mn", 9088));
            Methods.Add(9089, new Method("132244", "CRM 0.1000 SiO2", 9089));
            Methods.Add(9090, new Method("132243", "CRM 0.500 SiO2", 9090));
            Methods.Add(9091, new Method("132245", "CRM 1.000 SiO2", 9091));
            Methods.Add(9092, new Method("132247", "CRM 10.0 TOC", 9092));
            Methods.Add(9093, new Method("132248", "CRM 25.0 TOC", 9093));
            Methods.Add(9094, new Method("132249", "CRM 50.0 TOC", 9094));
            Methods.Add(9095, new Method("132251", "CRM 100 TOC", 9095));
            Methods.Add(9096, new Method("132252", "CRM 200 TOC", 9096));
            Methods.Add(9097, new Method("132253", "CRM 500 TOC", 9097));
            Methods.Add(9102, new Method("133010", "CRM 1.00 Cl", 9102));
            Methods.Add(9103, new Method("133011", "CRM 2.50 Cl", 9103));
            Methods.Add(9104, new Method("132229", "CRM 10.0 Cl", 9104));
            Methods.Add(9105, new Method("132230", "CRM 50 Cl", 9105));
            Methods.Add(9106, new Method("132231", "CRM 250 Cl", 9106));
            Methods.Add(9107, new Method("133008", "CRM 0.0050 Cd", 9107));
            Methods.Add(9108, new Method("132228", "CRM 0.100 Cd", 9108));
            Methods.Add(9111, new Method("133003", "CRM 0.0500 Pb", 9111));
            Methods.Add(9112, new Method("133004", "CRM 0.100 Pb", 9112));
            Methods.Add(9115, new Method("133005", "CRM 1.00 B", 9115));
            Methods.Add(9118, new Method("133006", "CRM 0.0100 BO3", 9118));
            Methods.Add(9119, new Method("133007", "CRM 0.1000 BO3", 9119));
            Methods.Add(9122, new Method("133012", "CRM 0.050 Cr", 9122));
            Methods.Add(9123, new Method("133013", "CRM 1.00 Cr", 9123));
            Methods.Add(9126, new Method("133014", "CRM 0.0500 Fe", 9126));
            Methods.Add(9127, new Method("133018", "CRM 0.1000 Fe", 9127));
            Methods.Add(9128, new Method("133019", "CRM 0.300 Fe", 9128));
            Methods.Add(9129, new Method("133020", "CRM 1.00 Fe", 9129));
            Methods.Add(9132, new Method("133022", "CRM 1.00 nT", 9132));
            Methods.Add(9133, new Method("133023", "CRM 5.00 nT", 9133));
            // From here on, ids are added out of numeric order: 1001 comes before 100, and 14
            // follows 149. Dictionary<int, Method> guarantees no key-sorted enumeration, so code
            // that needs ids in order has to sort the keys itself.
            Methods.Add(1001, new Method("", "CSB Spezial", 1001));
            Methods.Add(1002, new Method("", "test", 1002));
            Methods.Add(1003, new Method("", "test konz", 1003));
            // The name goes into the Method in its "$" form. The display text "Tin" is held only
            // in MethodLocalization, under the exact key "$Zinn".
            Methods.Add(100, new Method("114622", "$Zinn", 100));
            Methods.Add(103, new Method("114562", "$Kalium", 103));
            Methods.Add(104, new Method("114739", "$Ammonium", 104));
            Methods.Add(105, new Method("114895", "$CSB", 105));
            Methods.Add(107, new Method("114764", "$Nitrat", 107));
            Methods.Add(108, new Method("114763", "$Stickstoff", 108));
            Methods.Add(109, new Method("109701", "$Cyanid", 109));
            Methods.Add(110, new Method("114897", "$Chlorid", 110));
            Methods.Add(125, new Method("114815", "$Calcium", 125));
            Methods.Add(127, new Method("114394", "$Sulfit", 127));
            Methods.Add(128, new Method("114731", "$Wasserstoffperoxid", 128));
            // Several entries pass the literal "App" as the first argument instead of a digit
            // string, and ids 194 and 306 pass "86/87/88". Code that parses this argument as a
            // number has to cope with these non-numeric forms.
            Methods.Add(130, new Method("App", "$Antimon", 130));
            Methods.Add(132, new Method("101747", "$Arsen", 132));
            Methods.Add(133, new Method("App", "$Palladium", 133));
            Methods.Add(134, new Method("App", "$Platin", 134));
            Methods.Add(135, new Method("App", "$Quecksilber", 135));
            // Ids 137 and 138 share the name "$CSBHgFree" and differ only in the first argument,
            // so a name alone does not identify one entry.
            Methods.Add(137, new Method("109772", "$CSBHgFree", 137));
            Methods.Add(138, new Method("109773", "$CSBHgFree", 138));
            Methods.Add(139, new Method("109713", "$Nitrat", 139));
            Methods.Add(140, new Method("114942", "$NitratSeawater", 140));
            Methods.Add(141, new Method("100595", "$Chlor", 141));
            Methods.Add(142, new Method("100597", "$Chlor", 142));
            // Ids 141 to 145 all use "$Chlor", with five different first arguments. All five
            // resolve to the single display text "Chlorine", so their display names coincide.
            Methods.Add(143, new Method("100598", "$Chlor", 143));
            Methods.Add(144, new Method("100599", "$Chlor", 144));
            Methods.Add(145, new Method("100602", "$Chlor", 145));
            Methods.Add(146, new Method("100605", "$Brom", 146));
            Methods.Add(147, new Method("100606", "$Iod", 147));
            Methods.Add(148, new Method("100607", "$Ozon", 148));
            Methods.Add(149, new Method("100608", "$Chlordioxid", 149));
            Methods.Add(14, new Method("114540", "$CSB", 14));
            Methods.Add(150, new Method("100615", "$Kalium", 150));
            Methods.Add(151, new Method("100614", "$Nitrat", 151));
            Methods.Add(152, new Method("100616", "$Phosphat", 152));
            Methods.Add(153, new Method("100613", "$Stickstoff", 153));
            Methods.Add(154, new Method("100617", "$Sulfat", 154));
            Methods.Add(155, new Method("100683", "$Ammonium", 155));
            Methods.Add(156, new Method("100675", "$AOX", 156));
            Methods.Add(157, new Method("100687", "$BSB", 157));
            Methods.Add(158, new Method("100815", "$Magnesium", 158));
            Methods.Add(159, new Method("100816", "$Mangan", 159));
            Methods.Add(15, new Method("App", "$Färbung436", 15));
            Methods.Add(160, new Method("109717", "$Blei", 160));
            Methods.Add(161, new Method("100796", "$Eisen", 161));
            Methods.Add(162, new Method("100798", "$Phosphat", 162));
            // This entry repeats both the first argument "100683" and the name "$Ammonium" of id
            // 155, so the two differ only in id. The same holds for other pairs: 166/167, 169/171,
            // 176/177, 215/216, 79/81, 63/110, 71/127, 42/125 and 99/128.
            Methods.Add(163, new Method("100683", "$Ammonium", 163));
            Methods.Add(164, new Method("100826", "$Bor", 164));
            Methods.Add(165, new Method("100858", "$Calcium", 165));
            // "$Fluorid" is also the name of ids 215, 216, 217, 233 and 234, each with its own
            // first argument. A lookup by name alone cannot pick one of them.
            Methods.Add(166, new Method("114598", "$Fluorid", 166));
            Methods.Add(167, new Method("114598", "$Fluorid", 167));
            Methods.Add(168, new Method("100885", "$Natrium", 168));
            Methods.Add(169, new Method("100857", "$Silicat", 169));
            Methods.Add(171, new Method("100857", "$Silicat", 171));
            Methods.Add(172, new Method("114878", "$TOC", 172));
            Methods.Add(173, new Method("114879", "$TOC", 173));
            Methods.Add(174, new Method("100861", "$Zink", 174));
            Methods.Add(175, new Method("100860", "$Molybdän", 175));
            Methods.Add(176, new Method("100856", "$Phenol", 176));
            Methods.Add(177, new Method("100856", "$Phenol", 177));
            Methods.Add(178, new Method("100961", "$Gesamthärte", 178));
            Methods.Add(179, new Method("App", "$FärbungHz445", 179));
            Methods.Add(17, new Method("114554", "$Nickel", 17));
            Methods.Add(180, new Method("App", "$FärbungHz455", 180));
            Methods.Add(181, new Method("App", "$FärbungHz465", 181));
            Methods.Add(182, new Method("App", "$SuspSolids", 182));
            Methods.Add(183, new Method("101745", "$Cadmium", 183));
            Methods.Add(185, new Method("101632", "$Monochloramin", 185));
            Methods.Add(186, new Method("101744", "$pH", 186));
            Methods.Add(187, new Method("101746", "$Sulfit", 187));
            Methods.Add(18, new Method("114785", "$Nickel", 18));
            Methods.Add(192, new Method("101764", "$Tenside-k", 192));
            Methods.Add(193, new Method("101787", "$Tenside-n", 193));
            // The first argument here is a slash-separated text rather than a single digit string,
            // and it is stored exactly as written.
            Methods.Add(194, new Method("86/87/88", "$Chlor", 194));
            Methods.Add(196, new Method("100594", "$Aluminium", 196));
            Methods.Add(197, new Method("100609", "$Nitrit", 197));
            Methods.Add(198, new Method("118789", "$Wasserstoffperoxid", 198));
            Methods.Add(19, new Method("114770", "$Mangan", 19));
            Methods.Add(206, new Method("119252", "$Molybdän", 206));
            Methods.Add(207, new Method("119251", "$Sauerstoffbinder", 207));
            Methods.Add(208, new Method("101758", "$Säurekapazität", 208));
            Methods.Add(209, new Method("101797", "$CSB", 209));
            Methods.Add(20, new Method("App", "$Chrom-Bad", 20));
            Methods.Add(210, new Method("119253", "$Cyanursäure", 210));
            Methods.Add(211, new Method("101796", "$CSB", 211));
            Methods.Add(212, new Method("100474", "$Phosphat", 212));
            Methods.Add(213, new Method("100475", "$Phosphat", 213));
            Methods.Add(214, new Method("100673", "$Phosphat", 214));
            Methods.Add(215, new Method("100809", "$Fluorid", 215));
            Methods.Add(216, new Method("100809", "$Fluorid", 216));
            Methods.Add(217, new Method("100822", "$Fluorid", 217));
            Methods.Add(218, new Method("101804", "$Chlorid", 218));
            Methods.Add(219, new Method("101807", "$Chlorid", 219));
            Methods.Add(21, new Method("App", "$Iodfarbzahl445", 21));
            Methods.Add(220, new Method("117058", "$CSBSeawater", 220));
            Methods.Add(221, new Method("117059", "$CSBSeawater", 221));
            Methods.Add(222, new Method("101749", "$FlOrgS", 222));
            Methods.Add(223, new Method("101809", "$FlOrgS", 223));
            Methods.Add(224, new Method("101812", "$Sulfat", 224));
            Methods.Add(225, new Method("101813", "$Silicat", 225));
            Methods.Add(226, new Method("101846", "$Mangan", 226));
            Methods.Add(227, new Method("101842", "$Nitrat", 227));
            Methods.Add(228, new Method("102531", "$Cyanid", 228));
            Methods.Add(229, new Method("102532", "$Sulfat", 229));
            Methods.Add(230, new Method("102537", "$Sulfat", 230));
            Methods.Add(231, new Method("102552", "$Tenside-a", 231));
            Methods.Add(232, new Method("117244", "$Cobalt", 232));
            Methods.Add(233, new Method("117236", "$Fluorid", 233));
            Methods.Add(234, new Method("117243", "$Fluorid", 234));
            Methods.Add(235, new Method("117265", "$Zinn", 235));
            Methods.Add(23, new Method("114541", "$CSB", 23));
            Methods.Add(24, new Method("114555", "$CSB", 24));
            // Names in the 2600 block contain parentheses and mixed case, e.g. "$Farbe(EBC)" and
            // "$Eisen(ASBC)Phen". Because MethodLocalization compares ordinally, the key text must
            // match these characters exactly.
            Methods.Add(2601, new Method("App", "$Anthocyanogene", 2601));
            Methods.Add(2602, new Method("App", "$Farbe(EBC)", 2602));
            Methods.Add(2603, new Method("App", "$BittereinheitenBier", 2603));
            Methods.Add(2604, new Method("App", "$BittereinheitenWürze", 2604));
            Methods.Add(2606, new Method("App", "$FAN", 2606));
            Methods.Add(2612, new Method("App", "$a-Säuren", 2612));
            Methods.Add(2614, new Method("App", "$Nickel(EBC)", 2614));
            Methods.Add(2621, new Method("App", "$PhenoleWasserdampfflüchtige40", 2621));
            Methods.Add(2622, new Method("App", "$PhenoleWasserdampfflüchtige50", 2622));
            Methods.Add(2623, new Method("App", "$Eisen(EBC)40", 2623));
            Methods.Add(2624, new Method("App", "$Eisen(EBC)50", 2624));
            Methods.Add(2625, new Method("App", "$KohlenhydrateGesamt", 2625));
            Methods.Add(2626, new Method("App", "$Flavonoide", 2626));
            Methods.Add(2631, new Method("App", "$Diacetyl(ASBC)", 2631));
            Methods.Add(2632, new Method("App", "$ReducingSugars(ASBC)", 2632));
            Methods.Add(2642, new Method("App", "$Eisen(ASBC)Phen", 2642));
            Methods.Add(2643, new Method("App", "$Eisen(ASBC)Bipyridin", 2643));
            Methods.Add(2644, new Method("App", "$Eisen(ASBC)Ferrozin", 2644));
            Methods.Add(26, new Method("114553", "$Kupfer", 26));
            Methods.Add(27, new Method("114767", "$Kupfer", 27));
            Methods.Add(28, new Method("114500", "$Formaldehyd", 28));
            Methods.Add(300, new Method("App", "$SAKa254", 300));
            // The name contains a non-ASCII sign. Ordinal comparison matches code units, so the
            // key in MethodLocalization only matches if it uses the identical character, not a
            // look-alike.
            Methods.Add(301, new Method("App", "$SAKµ254", 301));
            Methods.Add(302, new Method("App", "$SAKa436", 302));
            Methods.Add(303, new Method("App", "$Färbung410EN7887", 303));
            Methods.Add(304, new Method("100049", "$Calcium", 304));
            Methods.Add(305, new Method("App", "$Cobalt", 305));
            Methods.Add(306, new Method("86/87/88", "$Chlor", 306));
            Methods.Add(307, new Method("App", "$BromatULR", 307));
            Methods.Add(308, new Method("App", "$BromatLR", 308));
            Methods.Add(309, new Method("App", "$UV Absorbing organic constituents", 309));
            Methods.Add(30, new Method("114563", "$Nitrat", 30));
            Methods.Add(310, new Method("App", "$UV Absorption 254", 310));
            Methods.Add(311, new Method("App", "$Klett Color", 311));
            Methods.Add(31, new Method("114560", "$CSB", 31));
            Methods.Add(32, new Method("App", "$FärbungHz340", 32));
            Methods.Add(33, new Method("App", "$Iodfarbzahl340", 33));
            Methods.Add(35, new Method("114547", "$Nitrit", 35));
            Methods.Add(36, new Method("114776", "$Nitrit", 36));
            Methods.Add(37, new Method("114549", "$Eisen", 37));
            Methods.Add(38, new Method("114761", "$Eisen", 38));
            Methods.Add(39, new Method("114552", "$Chromat", 39));
            Methods.Add(40, new Method("114758", "$Chromat", 40));
            Methods.Add(41, new Method("114832", "$Zink", 41));
            Methods.Add(42, new Method("114815", "$Calcium", 42));
            Methods.Add(43, new Method("114825", "$Aluminium", 43));
            Methods.Add(44, new Method("109711", "$Hydrazin", 44));
            Methods.Add(45, new Method("114821", "$Gold", 45));
            Methods.Add(46, new Method("114839", "$Bor", 46));
            Methods.Add(47, new Method("114831", "$Silber", 47));
            Methods.Add(51, new Method("114558", "$Ammonium", 51));
            Methods.Add(52, new Method("114544", "$Ammonium", 52));
            Methods.Add(53, new Method("114559", "$Ammonium", 53));
            Methods.Add(54, new Method("114752", "$Ammonium", 54));
            Methods.Add(55, new Method("114543", "$Phosphat", 55));
            Methods.Add(56, new Method("114848", "$Phosphat", 56));
            Methods.Add(57, new Method("App", "$Nickel-Bad", 57));
            Methods.Add(59, new Method("114542", "$Nitrat", 59));
            Methods.Add(60, new Method("114773", "$Nitrat", 60));
            Methods.Add(61, new Method("App", "$Färbung525", 61));
            Methods.Add(63, new Method("114897", "$Chlorid", 63));
            Methods.Add(64, new Method("114548", "$Sulfat", 64));
            Methods.Add(65, new Method("114791", "$Sulfat", 65));
            Methods.Add(66, new Method("114833", "$Blei", 66));
            Methods.Add(67, new Method("114834", "$Cadmium", 67));
            Methods.Add(68, new Method("114537", "$Stickstoff", 68));
            Methods.Add(69, new Method("114546", "$Phosphat", 69));
            Methods.Add(70, new Method("114842", "$Phosphat", 70));
            Methods.Add(71, new Method("114394", "$Sulfit", 71));
            Methods.Add(72, new Method("114556", "$NitratSeawater", 72));
            Methods.Add(73, new Method("114551", "$Phenol", 73));
            Methods.Add(74, new Method("114566", "$Zink", 74));
            Methods.Add(75, new Method("114561", "$Cyanid", 75));
            Methods.Add(77, new Method("App", "$Trübung", 77));
            Methods.Add(78, new Method("App", "$Färbung620", 78));
            Methods.Add(79, new Method("114794", "$Silicat", 79));
            Methods.Add(80, new Method("114779", "$Sulfid", 80));
            Methods.Add(81, new Method("114794", "$Silicat", 81));
            Methods.Add(82, new Method("114564", "$Sulfat", 82));
            Methods.Add(83, new Method("App", "$Kupfer-Bad", 83));
            Methods.Add(86, new Method("114729", "$Phosphat", 86));
            Methods.Add(91, new Method("114678", "$Formaldehyd", 91));
            Methods.Add(92, new Method("114694", "$Sauerstoff", 92));
            Methods.Add(93, new Method("114690", "$CSB", 93));
            Methods.Add(94, new Method("114691", "$CSB", 94));
            Methods.Add(95, new Method("114730", "$Chlorid", 95));
            Methods.Add(98, new Method("114683", "$Resthärte", 98));
            Methods.Add(99, new Method("114731", "$Wasserstoffperoxid", 99));
            // PipeCheck 2.0, 3.0 and 5.0 share the first argument "114692" with CombiCheck 40 at
            // id 9023, so four ids carry one first argument.
            Methods.Add(9012, new Method("114692", "PipeCheck 2.0", 9012));
            Methods.Add(9013, new Method("114692", "PipeCheck 3.0", 9013));
            Methods.Add(9014, new Method("114692", "PipeCheck 5.0", 9014));
            Methods.Add(9015, new Method("", "PipeCheck 10.0", 9015));
            Methods.Add(9007, new Method("108165", "UV-VIS Standard 5", 9007));
            Methods.Add(106, new Method("114896", "$Eisen", 106));
            Methods.Add(2503, new Method("App", "$Nitrate (UV)", 2503));
            Methods.Add(2504, new Method("App", "$Chlorophyll-a ASTM", 2504));
            Methods.Add(2507, new Method("App", "$Chlorophyll-a,b,c", 2507));
            Methods.Add(2509, new Method("App", "$Chlorophyll-a DIN", 2509));
            // Ids 2516 and 2517 have the identical name "ADMI10". This name and others without
            // "$", such as "Gardner Color", "Saybolt Color 50 mm" and "CIELAB D65/2°", have no
            // MethodLocalization key.
            Methods.Add(2516, new Method("App", "ADMI10", 2516));
            Methods.Add(2517, new Method("App", "ADMI10", 2517));
            Methods.Add(2518, new Method("App", "ADMI50", 2518));
            Methods.Add(2520, new Method("App", "$Ammoniak free", 2520));
            Methods.Add(2523, new Method("App", "$Carotin Palmoel", 2523));
            Methods.Add(2524, new Method("App", "$DOBI Palmoel", 2524));
            Methods.Add(2525, new Method("App", "$K232 Olivenoel", 2525));
            Methods.Add(2526, new Method("App", "$K268 Olivenoel", 2526));
            Methods.Add(2527, new Method("App", "$K270 Olivenoel", 2527));
            Methods.Add(2528, new Method("App", "$delta K268 Olivenoel", 2528));
            Methods.Add(2529, new Method("App", "$delta K270 Olivenoel", 2529));
            Methods.Add(2548, new Method("App", "$ICUMSA Color GS1/3-7", 2548));
            Methods.Add(2549, new Method("App", "$ICUMSA Color GS2/3-9", 2549));
            Methods.Add(2550, new Method("App", "$ICUMSA Color GS2/3-10", 2550));
            Methods.Add(2551, new Method("App", "$ICUMSA Color GS9/1/2/3-8", 2551));
            Methods.Add(2561, new Method("App", "Gardner Color", 2561));
            Methods.Add(2562, new Method("App", "ASTM Color", 2562));
            Methods.Add(2563, new Method("App", "Saybolt Color 50 mm", 2563));
            Methods.Add(2564, new Method("App", "Saybolt Color 100 mm", 2564));
            Methods.Add(2571, new Method("App", "$SAKµ254corr", 2571));
            Methods.Add(2572, new Method("App", "$UV Transmittance 254", 2572));
            // "$Yellowness", "$Whiteness" and "$Tint" each appear under two ids (2573/2574,
            // 2575/2576 and 2577/2578), so each pair shares one display text.
            Methods.Add(2573, new Method("App", "$Yellowness", 2573));
            Methods.Add(2574, new Method("App", "$Yellowness", 2574));
            Methods.Add(2575, new Method("App", "$Whiteness", 2575));
            Methods.Add(2576, new Method("App", "$Whiteness", 2576));
            Methods.Add(2577, new Method("App", "$Tint", 2577));
            Methods.Add(2578, new Method("App", "$Tint", 2578));
            // The name has two spaces before T_Z. The MethodLocalization key at "$Transmittance
            // T_X T_Y  T_Z" keeps both, and a lookup with one space would fail.
            Methods.Add(2579, new Method("App", "$Transmittance T_X T_Y  T_Z", 2579));
            Methods.Add(2580, new Method("App", "CIELAB D65/2°", 2580));
            Methods.Add(2581, new Method("App", "CIELUV D65/2°", 2581));
            Methods.Add(2582, new Method("App", "CIExyY D65/2°", 2582));
            Methods.Add(2583, new Method("App", "Hunter Lab D65/2°", 2583));
            Methods.Add(2584, new Method("App", "$CIE color distance D65/2°", 2584));
            Methods.Add(2585, new Method("App", "$Hunter color distance D65/2°", 2585));
            Methods.Add(2586, new Method("App", "$Hess-Ives Color", 2586));
            Methods.Add(2587, new Method("App", "$Anisidine Value", 2587));
            Methods.Add(2588, new Method("App", "$Color EN 7887", 2588));
            Methods.Add(2610, new Method("App", "$Gesamtpolyphenole", 2610));
            Methods.Add(2611, new Method("App", "$Isoalphasäuren", 2611));
            Methods.Add(2613, new Method("App", "$Kupfer(EBC Cuprethol)", 2613));
            Methods.Add(2615, new Method("App", "$Jodwert(40)", 2615));
            Methods.Add(2616, new Method("App", "$Jodwert(50)", 2616));
            Methods.Add(2617, new Method("App", "$Reduktionsvermögen", 2617));
            Methods.Add(2619, new Method("App", "$TBZ", 2619));
            Methods.Add(2620, new Method("App", "$Vicinale Diketone", 2620));
            Methods.Add(2633, new Method("App", "$Color(ASBC)", 2633));
            Methods.Add(2634, new Method("App", "$HopStorageIndex", 2634));
            Methods.Add(2635, new Method("App", "$Flocculation", 2635));
            Methods.Add(2636, new Method("App", "$alpha/betaAcids(Hops)", 2636));
            Methods.Add(2637, new Method("App", "$alphaAcids(HopExtracts)", 2637));
            Methods.Add(2638, new Method("App", "$ProteinBeerUnstab", 2638));
            Methods.Add(2639, new Method("App", "$ProteinBeerStab", 2639));
            Methods.Add(2640, new Method("App", "$ProteinBeerDark", 2640));
            Methods.Add(2641, new Method("App", "$ProteinWort", 2641));
            Methods.Add(2700, new Method("App", "EO - 5-Wellenlängen", 2700));
            // "Test" here and "test" at id 1002 differ only in case. Names are not dictionary keys
            // in Methods, so no clash arises.
            Methods.Add(1101, new Method("", "Test", 1101));
            Methods.Add(1102, new Method("", "Astm Spectrum", 1102));
            Methods.Add(1103, new Method("", "ponceu", 1103));
            Methods.Add(9005, new Method("108161", "UV-VIS Standard 2", 9005));
            Methods.Add(9008, new Method("108163", "UV-VIS Standard 3", 9008));
            Methods.Add(9009, new Method("108164", "UV-VIS Standard 4", 9009));
            // Id 0 is a real key. A lookup with the int default value 0 finds "SelfTest" rather
            // than failing.
            Methods.Add(0, new Method("", "SelfTest", 0));
            // Id 9004 is added last, although it falls between 9003 and 9005 numerically. A new id
            // must not appear anywhere else in this list, because Add throws on a repeat and the
            // constructor then fails.
            Methods.Add(9004, new Method("108166", "UV-VIS Standard 6", 9004));
        }


        /// <summary>
        /// Replaces MethodLocalization with a new dictionary of display strings. The table holds
        /// the "$" names used in SetupMethods and other labels besides, such as "$Insert Sample",
        /// "$Result A", "$Temperature" and "$Sample Weight". The order of the Add calls has no
        /// effect on lookups; only the exact key text matters.
        /// </summary>
        private void SetupLocalization()
        {
            MethodLocalization = new Dictionary<string, string>();
            // Keys may contain spaces, and they need not be method names. This key's value,
            // "Factor", keeps only part of its text.
            MethodLocalization.Add("$ADMI Faktor", "Factor");
            MethodLocalization.Add("$AOX", "AOX");
            // The key uses a decimal point and the value a decimal comma ("$Absorbance < 0.1" maps
            // to "Absorbance < 0,1"). A caller must look up with the key form, not the displayed
            // one.
            MethodLocalization.Add("$Absorbance < 0.1", "Absorbance < 0,1");
            MethodLocalization.Add("$Absorbance < 0.2", "Absorbance < 0,2");
            MethodLocalization.Add("$Absorbance > 0.8", "Absorbance > 0,8");
            MethodLocalization.Add("$Absorbance > 2.5", "Absorbance > 2,5");
            MethodLocalization.Add("$Aliquot Dilution A", "Aliquot Dilution A");
            MethodLocalization.Add("$Aluminium", "Aluminium");
            MethodLocalization.Add("$Ammoniak free", "Ammonia, free");
            MethodLocalization.Add("$Ammonium", "Ammonium");
            MethodLocalization.Add("$Anisidine Value", "Anisidine Value");
            MethodLocalization.Add("$Anthocyanogene", "Anthocyanogenes");
            MethodLocalization.Add("$Antimon", "Antimony");
            MethodLocalization.Add("$Arsen", "Arsenic");
            MethodLocalization.Add("$BSB", "BOD");
            // "$Bier" and "$Malz" map to lowercase words ("beer", "malt"). Values are stored as
            // written, and nothing here adjusts their case.
            MethodLocalization.Add("$Bier", "beer");
            MethodLocalization.Add("$BittereinheitenBier", "Bitterness - beer");
            MethodLocalization.Add("$BittereinheitenWürze", "Bitterness - wort");
            MethodLocalization.Add("$Blei", "Lead");
            MethodLocalization.Add("$Bor", "Boron");
            MethodLocalization.Add("$Brom", "Bromine");
            // "$Bromat", "$BromatLR" and "$BromatULR" are three separate keys. There is no prefix
            // matching, so "$BromatLR" returns "Bromate LR" and never "Bromate".
            MethodLocalization.Add("$Bromat", "Bromate");
            MethodLocalization.Add("$BromatLR", "Bromate LR");
            MethodLocalization.Add("$BromatULR", "Bromate ULR");
            MethodLocalization.Add("$CIE color distance D65/2°", "CIE Color Distance D65/2°");
            MethodLocalization.Add("$CRM 100 COD", "CRM 100 COD");
            MethodLocalization.Add("$CRM 1000 COD", "CRM 1000 COD");
            MethodLocalization.Add("$CRM 20.0 COD", "CRM 20.0 COD");
            MethodLocalization.Add("$CRM 200 COD", "CRM 200 COD");
            MethodLocalization.Add("$CRM 2000 COD", "CRM 2000 COD");
            MethodLocalization.Add("$CRM 400 COD", "CRM 400 COD");
            MethodLocalization.Add("$CRM 50000 COD", "CRM 50000 COD");
            MethodLocalization.Add("$CRM 8000 COD", "CRM 8000 COD");
            // This single key serves every Method named "$CSB", nine ids in SetupMethods, so
            // changing this value changes the display text for all of them at once.
            MethodLocalization.Add("$CSB", "COD");
            MethodLocalization.Add("$CSBHgFree", "COD (Hg free)");
            MethodLocalization.Add("$CSBSeawater", "COD (seawater)");
            MethodLocalization.Add("$Cadmium", "Cadmium");
            MethodLocalization.Add("$Calcium", "Calcium");
            MethodLocalization.Add("$Carotin Palmoel", "Carotene (palm oil)");
            MethodLocalization.Add("$Chlor", "Chlorine");
            MethodLocalization.Add("$Chlordioxid", "Chlorine dioxide");
            MethodLocalization.Add("$Chlorid", "Chloride");
            MethodLocalization.Add("$Chlorophyll-a ASTM", "Chlorophyll-a ASTM/APHA");
            MethodLocalization.Add("$Chlorophyll-a DIN", "Chlorophyll-a DIN");
            MethodLocalization.Add("$Chlorophyll-a,b,c", "Chlorophyll-a,b,c");
            // The value "Chlorophyll-a" is not derived from the key "$Chlorophyllin-a". Keys and
            // values are independent literals.
            MethodLocalization.Add("$Chlorophyllin-a", "Chlorophyll-a");
            MethodLocalization.Add("$Chlorophyllin-b", "Chlorophyll-b");
            MethodLocalization.Add("$Chlorophyllin-c", "Chlorophyll-c");
            MethodLocalization.Add("$Chrom-Bad", "Chromium Baths");
            MethodLocalization.Add("$Chromat", "Chromate");
            MethodLocalization.Add("$Cobalt", "Cobalt");
            MethodLocalization.Add("$Color EN 7887", "Color EN 7887");
            MethodLocalization.Add("$Color(ASBC)", "Color - ASBC");
            MethodLocalization.Add("$Condition not met", "Condition not met");
            MethodLocalization.Add("$Cyanid", "Cyanide");
            MethodLocalization.Add("$Cyanursäure", "Cyanuric Acid");
            MethodLocalization.Add("$DOBI Palmoel", "DOBI (palm oil)");
            MethodLocalization.Add("$Diacetyl(ASBC)", "Diacetyl (ASBC)");
            MethodLocalization.Add("$Dilution (1+x)", "Dilution (1+x)");
            MethodLocalization.Add("$Eisen", "Iron");
            MethodLocalization.Add("$Eisen(ASBC)Bipyridin", "Iron (ASBC) Bipyridine");
            MethodLocalization.Add("$Eisen(ASBC)Ferrozin", "Iron (ASBC) Ferrozine");
            MethodLocalization.Add("$Eisen(ASBC)Phen", "Iron (ASBC) Phenanthroline");
            MethodLocalization.Add("$Eisen(EBC)40", "Iron (EBC) 40");
            MethodLocalization.Add("$Eisen(EBC)50", "Iron (EBC) 50");
            MethodLocalization.Add("$ErrorjaCool", "ADMI Error");
            MethodLocalization.Add("$FAN", "Free Amino Nitrogen");
            MethodLocalization.Add("$Farbe(EBC)", "Color - EBC");
            MethodLocalization.Add("$FlOrgS", "Volatile Organic Acids");
            MethodLocalization.Add("$Flavonoide", "Flavonoids");
            MethodLocalization.Add("$Flocculation", "Flocculation (ASBC)");
            MethodLocalization.Add("$Fluorid", "Fluoride");
            MethodLocalization.Add("$Formaldehyd", "Formaldehyde");
            // The "Färbung" keys contain an umlaut. Ordinal comparison means a lookup string must
            // carry the same code units, e.g. a precomposed ä matches only a precomposed ä.
            MethodLocalization.Add("$Färbung410EN7887", "Color 410 EN7887");
            MethodLocalization.Add("$Färbung436", "Color 436");
            MethodLocalization.Add("$Färbung525", "Color 525");
            MethodLocalization.Add("$Färbung620", "Color 620");
            MethodLocalization.Add("$FärbungHz340", "Color Hazen 340");
            MethodLocalization.Add("$FärbungHz445", "Color Hazen 445");
            MethodLocalization.Add("$FärbungHz455", "Color Hazen 455");
            MethodLocalization.Add("$FärbungHz465", "Color Hazen 465");
            MethodLocalization.Add("$Gesamthärte", "Total Hardness");
            MethodLocalization.Add("$Gesamtpolyphenole", "Total Polyphenols");
            MethodLocalization.Add("$Gold", "Gold");
            MethodLocalization.Add("$Hess-Ives Color", "Hess-Ives Color");
            MethodLocalization.Add("$HopStorageIndex", "Hop Storage Index (HSI)");
            MethodLocalization.Add("$Hunter color distance D65/2°", "Hunter Color Distance D65/2°");
            MethodLocalization.Add("$Hydrazin", "Hydrazine");
            MethodLocalization.Add("$ICUMSA Color GS1/3-7", "ICUMSA Color GS1/3-7");
            MethodLocalization.Add("$ICUMSA Color GS2/3-10", "ICUMSA Color GS2/3-10");
            MethodLocalization.Add("$ICUMSA Color GS2/3-9", "ICUMSA Color GS2/3-9");
            MethodLocalization.Add("$ICUMSA Color GS9/1/2/3-8", "ICUMSA Color GS9/1/2/3-8");
            MethodLocalization.Add("$Insert Reagent Blank", "Insert Reagent Blank");
            MethodLocalization.Add("$Insert Sample", "Insert Sample");
            MethodLocalization.Add("$Insert Sample A", "Insert Sample A");
            MethodLocalization.Add("$Insert Sample B", "Insert Sample B");
            MethodLocalization.Add("$Insert Sample Blank", "Insert Sample Blank");
            MethodLocalization.Add("$Insert blank solution (A_2)", "Insert blank solution (A_2)");
            MethodLocalization.Add("$Insert cell", "Insert cell");
            // The value may shorten the key: "$Insert cell (after acid.)" maps to "Insert cell (+
            // acid)", and "$Insert cell (before acid.)" to "Insert cell (- acid)".
            MethodLocalization.Add("$Insert cell (after acid.)", "Insert cell (+ acid)");
            MethodLocalization.Add("$Insert cell (before acid.)", "Insert cell (- acid)");
            MethodLocalization.Add("$Insert cell A", "Insert cell A");
            MethodLocalization.Add("$Insert cell B", "Insert cell B");
            MethodLocalization.Add("$Insert cell PO4-P", "Insert cell PO4-P");
            // The value contains a "∑" sign that the key "$Insert cell Sum P" does not. The string
            // is returned as stored.
            MethodLocalization.Add("$Insert cell Sum P", "Insert cell ∑ P");
            MethodLocalization.Add("$Insert reacted solution (A_1)", "Insert reacted solution (A_1)");
            MethodLocalization.Add("$Insert reference (R)", "Insert reference (R)");
            MethodLocalization.Add("$Insert sample (T)", "Insert Sample (T)");
            MethodLocalization.Add("$Insert unreacted solution (A_0)", "Insert unreacted solution (A_0)");
            MethodLocalization.Add("$Iod", "Iodine");
            MethodLocalization.Add("$Iodfarbzahl340", "Iodine color number 340");
            MethodLocalization.Add("$Iodfarbzahl445", "Iodine color number 445");
            MethodLocalization.Add("$Iodwert", "");
            MethodLocalization.Add("$Isoalphasäuren", "Iso-α Acids");
            MethodLocalization.Add("$Jodwert(40)", "Iodine Value 40, photom.");
            MethodLocalization.Add("$Jodwert(50)", "Iodine Value 50, photom.");
            MethodLocalization.Add("$K232 Olivenoel", "K232 (olive oil)");
            MethodLocalization.Add("$K268 Olivenoel", "K268 (olive oil)");
            MethodLocalization.Add("$K270 Olivenoel", "K270 (olive oil)");
            MethodLocalization.Add("$Kalium", "Potassium");
            MethodLocalization.Add("$Klett Color", "Klett Color");
            MethodLocalization.Add("$KohlenhydrateGesamt", "Total Carbohydrates");
            MethodLocalization.Add("$Kupfer", "Copper");
            MethodLocalization.Add("$Kupfer(EBC Cuprethol)", "Copper (EBC)");
            MethodLocalization.Add("$Kupfer-Bad", "Copper Baths");
            MethodLocalization.Add("$Magnesium", "Magnesium");
            MethodLocalization.Add("$Malz", "malt");
            MethodLocalization.Add("$Mangan", "Manganese");
            MethodLocalization.Add("$Moisture", "Moisture");
            MethodLocalization.Add("$Molybdän", "Molybdenum");
            MethodLocalization.Add("$Monochloramin", "Monochloramine");
            // A value can add text the key lacks: "$Natrium" maps to "Sodium (fertilizer)", so
            // every Method named "$Natrium", such as id 168, gets that full label.
            MethodLocalization.Add("$Natrium", "Sodium (fertilizer)");
            MethodLocalization.Add("$Nickel", "Nickel");
            MethodLocalization.Add("$Nickel(EBC)", "Nickel (EBC)");
            MethodLocalization.Add("$Nickel-Bad", "Nickel Baths");
            MethodLocalization.Add("$Nitrat", "Nitrate");
            MethodLocalization.Add("$NitratSeawater", "Nitrate (seawater)");
            MethodLocalization.Add("$Nitrate (UV)", "Nitrate (UV)");
            MethodLocalization.Add("$Nitrit", "Nitrite");
            MethodLocalization.Add("$Ozon", "Ozone");
            MethodLocalization.Add("$Palladium", "Palladium");
            MethodLocalization.Add("$Phaeophytin", "Phaeophytin");
            MethodLocalization.Add("$Phenol", "Phenol");
            MethodLocalization.Add("$PhenoleWasserdampfflüchtige40", "Phenols, steam-volatile 40");
            MethodLocalization.Add("$PhenoleWasserdampfflüchtige50", "Phenols, steam-volatile 50");
            MethodLocalization.Add("$Phosphat", "Phosphate");
            MethodLocalization.Add("$Platin", "Platinum");
            MethodLocalization.Add("$ProteinBeerDark", "Protein Beer, dark");
            MethodLocalization.Add("$ProteinBeerStab", "Protein Beer, stabilized");
            MethodLocalization.Add("$ProteinBeerUnstab", "Protein Beer, unstabilized");
            MethodLocalization.Add("$ProteinWort", "Protein Wort");
            MethodLocalization.Add("$Quecksilber", "Mercury");
            MethodLocalization.Add("$RDS", "RDS");
            MethodLocalization.Add("$ReducingSugars(ASBC)", "Reducing Sugars (ASBC)");
            MethodLocalization.Add("$Reduktionsvermögen", "Reducing Power");
            MethodLocalization.Add("$Resthärte", "Residual Hardness");
            MethodLocalization.Add("$Result", "Result");
            MethodLocalization.Add("$Result A", "Result A");
            MethodLocalization.Add("$Result B", "Result B");
            MethodLocalization.Add("$Result C", "Result C");
            // Values like "Result NH_3" keep the underscore literally. This class applies no
            // formatting to any value.
            MethodLocalization.Add("$Result NH3", "Result NH_3");
            MethodLocalization.Add("$Result NH3-N", "Result NH_3-N");
            MethodLocalization.Add("$SAKa254", "SAC α(254)");
            MethodLocalization.Add("$SAKa436", "SAC α(436)");
            MethodLocalization.Add("$SAKµ254", "SAC µ(254)");
            MethodLocalization.Add("$SAKµ254corr", "SAC µ(254), corr");
            MethodLocalization.Add("$Sample Solution", "Sample Solution");
            MethodLocalization.Add("$Sample Weight", "Sample Weight");
            MethodLocalization.Add("$Sauerstoff", "Oxygen");
            MethodLocalization.Add("$Sauerstoffbinder", "Oxygen Scavengers");
            MethodLocalization.Add("$Silber", "Silver");
            MethodLocalization.Add("$Silicat", "Silicate");
            MethodLocalization.Add("$Stickstoff", "Nitrogen");
            MethodLocalization.Add("$Sulfat", "Sulfate");
            MethodLocalization.Add("$Sulfid", "Sulfide");
            MethodLocalization.Add("$Sulfit", "Sulfite");
            MethodLocalization.Add("$SuspSolids", "Suspended Solids");
            MethodLocalization.Add("$Säurekapazität", "Acid Capacity");
            MethodLocalization.Add("$TBZ", "Thiobarbituric Acid No.");
            MethodLocalization.Add("$TOC", "TOC");
            MethodLocalization.Add("$Temperature", "Temperature");
            MethodLocalization.Add("$Tenside-a", "Surfactants-anionic");
            MethodLocalization.Add("$Tenside-k", "Surfactants-cationic");
            MethodLocalization.Add("$Tenside-n", "Surfactants-nonionic");
            MethodLocalization.Add("$Tint", "Tint Index");
            // "$Total Dilution B" maps to the abbreviated "Total Vol. Dil. B", another case where
            // the displayed text cannot be used to rebuild the key.
            MethodLocalization.Add("$Total Dilution B", "Total Vol. Dil. B");
            MethodLocalization.Add("$Total Weight", "Total Weight");
            MethodLocalization.Add("$Transmission in range", "Transmission Check");
            // The key keeps the two spaces before T_Z, matching the name of method id 2579. The
            // value instead separates the three parts with commas.
            MethodLocalization.Add("$Transmittance T_X T_Y  T_Z", "Transmittance T_X, T_Y, T_Z");
            MethodLocalization.Add("$Trübung", "Turbidity");
            MethodLocalization.Add("$UV Absorbing organic constituents", "UV Absorbing Organic Constituents");
            MethodLocalization.Add("$UV Absorption 254", "UV Absorption 254");
            MethodLocalization.Add("$UV Transmittance 254", "UV Transmission 254");
            MethodLocalization.Add("$Vicinale Diketone", "Vicinal Diketones");
            MethodLocalization.Add("$Volume Extract", "Volume extract");
            MethodLocalization.Add("$Volume Sample", "Volume sample");
            MethodLocalization.Add("$Wasserstoffperoxid", "Hydrogen peroxide");
            MethodLocalization.Add("$Whiteness", "Whiteness");
            MethodLocalization.Add("$Yellowness", "Yellowness");
            MethodLocalization.Add("$Zink", "Zinc");
            MethodLocalization.Add("$Zinn", "Tin");
            MethodLocalization.Add("$a-Säuren", "α Acids");
            MethodLocalization.Add("$alpha/betaAcids(Hops)", "α/β Acids (Hops)");
            MethodLocalization.Add("$alphaAcids", "α Acids");
            MethodLocalization.Add("$alphaAcids(HopExtracts)", "α Acids (Hop Extracts)");
            MethodLocalization.Add("$betaAcids", "β Acids");
            MethodLocalization.Add("$delta K268 Olivenoel", "delta K268 (olive oil)");
            MethodLocalization.Add("$delta K270 Olivenoel", "delta K270 (olive oil)");
            // This key and "$Condition not met" both map to "Condition not met". Values may
            // repeat, so a reverse lookup from display text to key is ambiguous.
            MethodLocalization.Add("$out of range", "Condition not met");
            MethodLocalization.Add("$pH", "pH");
            // The key starts with the character ß right after "$" and must be matched exactly. A
            // new key can go anywhere in this list, but it must not already exist, or Add throws
            // during construction.
            MethodLocalization.Add("$ß-Carotene", "ß-Carotene");
        }
    }
}
