/// <summary>
///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
/// </summary>
// Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
// -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
// Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
// mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
internal sealed partial class ResourceStrings {
    
    internal static string Text5_01() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128227), resourceCulture);
    }
    
    internal static string Text5_02() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128253), resourceCulture);
    }
    
    internal static string Text5_03() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128271), resourceCulture);
    }
    
    internal static string Text5_04() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129609), resourceCulture);
    }
    
    internal static string Text5_05() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129621), resourceCulture);
    }
    
    internal static string Text5_06() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129637), resourceCulture);
    }
    
    internal static string Text5_07() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129671), resourceCulture);
    }
    
    internal static string Text5_08() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129683), resourceCulture);
    }
    
    internal static string Text5_09() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129704), resourceCulture);
    }
    
    internal static string Text5_10() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129714), resourceCulture);
    }
    
    internal static string Text5_11() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129479), resourceCulture);
    }
    
    internal static string Text5_12() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129498), resourceCulture);
    }
    
    internal static string Text5_13() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129519), resourceCulture);
    }
    
    internal static string Text5_14() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129537), resourceCulture);
    }
    
    internal static string Text5_15() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129555), resourceCulture);
    }
    
    internal static string Text5_16() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129596), resourceCulture);
    }
    
    internal static string Text5_17() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129882), resourceCulture);
    }
    
    internal static string Text5_18() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129920), resourceCulture);
    }
    
    internal static string Text5_19() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129936), resourceCulture);
    }
    
    internal static string Text5_20() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129945), resourceCulture);
    }
    
    internal static string Text5_21() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129967), resourceCulture);
    }
    
    internal static string Text5_22() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129978), resourceCulture);
    }
    
    internal static string Text5_23() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129741), resourceCulture);
    }
    
    internal static string Text5_24() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129761), resourceCulture);
    }
    
    internal static string Text5_25() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129783), resourceCulture);
    }
    
    internal static string Text5_26() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129797), resourceCulture);
    }
    
    internal static string Text5_27() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129806), resourceCulture);
    }
    
    internal static string Text5_28() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129825), resourceCulture);
    }
    
    internal static string Text5_29() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129848), resourceCulture);
    }
    
    internal static string Text5_30() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129092), resourceCulture);
    }
    
    internal static string Text5_31() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129123), resourceCulture);
    }
    
    internal static string Text5_32() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129155), resourceCulture);
    }
    
    internal static string Text5_33() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129172), resourceCulture);
    }
    
    internal static string Text5_34() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129193), resourceCulture);
    }
    
    internal static string Text5_35() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129205), resourceCulture);
    }
    
    internal static string Text5_36() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128972), resourceCulture);
    }
    
    internal static string Text5_37() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129023), resourceCulture);
    }
    
    internal static string Text5_38() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129037), resourceCulture);
    }
    
    internal static string Text5_39() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129054), resourceCulture);
    }
    
    internal static string Text5_40() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129356), resourceCulture);
    }
    
    internal static string Text5_41() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129371), resourceCulture);
    }
    
    internal static string Text5_42() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129383), resourceCulture);
    }
    
    internal static string Text5_43() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129410), resourceCulture);
    }
    
    internal static string Text5_44() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129441), resourceCulture);
    }
    
    internal static string Text5_45() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129224), resourceCulture);
    }
    
    internal static string Text5_46() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129250), resourceCulture);
    }
    
    internal static string Text5_47() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129276), resourceCulture);
    }
    
    internal static string Text5_48() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129294), resourceCulture);
    }
    
    internal static string Text5_49() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129316), resourceCulture);
    }
    
    internal static string Text5_50() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361129336), resourceCulture);
    }
    
    internal static string Text5_51() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130627), resourceCulture);
    }
    
    internal static string Text5_52() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130647), resourceCulture);
    }
    
    internal static string Text5_53() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130659), resourceCulture);
    }
    
    internal static string Text5_54() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130679), resourceCulture);
    }
    
    internal static string Text5_55() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130699), resourceCulture);
    }
    
    internal static string Text5_56() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130717), resourceCulture);
    }
    
    internal static string Text5_57() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130747), resourceCulture);
    }
    
    internal static string Text5_58() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130500), resourceCulture);
    }
    
    internal static string Text5_59() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130522), resourceCulture);
    }
    
    internal static string Text5_60() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130539), resourceCulture);
    }
    
    internal static string Text5_61() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130549), resourceCulture);
    }
    
    internal static string Text5_62() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130562), resourceCulture);
    }
    
    internal static string Text5_63() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130595), resourceCulture);
    }
    
    internal static string Text5_64() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130618), resourceCulture);
    }
    
    internal static string Text5_65() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130911), resourceCulture);
    }
    
    internal static string Text5_66() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130920), resourceCulture);
    }
    
    internal static string Text5_67() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130932), resourceCulture);
    }
    
    internal static string Text5_68() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130941), resourceCulture);
    }
    
    internal static string Text5_69() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130964), resourceCulture);
    }
    
    internal static string Text5_70() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130977), resourceCulture);
    }
    
    internal static string Text5_71() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130993), resourceCulture);
    }
    
    internal static string Text5_72() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130771), resourceCulture);
    }
    
    internal static string Text5_73() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130791), resourceCulture);
    }
    
    internal static string Text5_74() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130809), resourceCulture);
    }
    
    internal static string Text5_75() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130840), resourceCulture);
    }
    
    internal static string Text5_76() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130858), resourceCulture);
    }
    
    internal static string Text5_77() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130117), resourceCulture);
    }
    
    internal static string Text5_78() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361130156), resourceCulture);
    }
}
