namespace CysaVik {
    internal sealed partial class Strings {
        
        internal static string Text4_01() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799903), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_02() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799864), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_03() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799827), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_04() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799785), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_05() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799746), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_06() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799700), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_07() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799671), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_08() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799617), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_09() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799586), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_10() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799550), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_11() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799519), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_12() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799486), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_13() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799454), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_14() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799419), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_15() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799374), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_16() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799342), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_17() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799311), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_18() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799272), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_19() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799236), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_20() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799196), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_21() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799159), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_22() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799112), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_23() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799066), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_24() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688799016), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_25() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798987), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_26() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798938), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_27() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798900), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_28() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798862), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_29() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798824), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_30() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798782), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_31() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798724), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_32() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798684), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_33() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798649), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_34() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798613), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_35() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798577), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_36() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798528), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_37() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798492), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_38() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798452), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_39() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798407), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_40() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798365), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_41() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798333), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_42() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798290), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_43() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798270), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_44() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798229), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_45() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798195), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_46() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798172), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_47() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798161), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_48() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798147), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_49() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798128), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_50() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798063), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_51() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798025), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_52() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688798003), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_53() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797978), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_54() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797944), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_55() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797930), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_56() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797898), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_57() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797871), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_58() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797836), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_59() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797814), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_60() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797793), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_61() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797773), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_62() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797750), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_63() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797719), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_64() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797692), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_65() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797669), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_66() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797643), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_67() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797603), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_68() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797546), dje_z2U8A86X7P4ZAMP2_ejd);
        }
        
        internal static string Text4_69() {
            return GetResourceManager().GetString(StringDecoder.Decode(1688797539), dje_z2U8A86X7P4ZAMP2_ejd);
        }
    }
}
