internal sealed partial class ResourceStrings
{
	/// <summary>
	/// Each accessor takes two steps. It passes its own integer literal to
	/// ResourceStringDecoder.GetString, and uses the string that call returns as the key for a
	/// lookup on the object from GetResourceManager(), with the class-wide resourceCulture field.
	/// The looked-up value is returned as is, with no fallback, formatting or check added here.
	/// </summary>
	internal static string Resource4_01()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164374224), resourceCulture);
	}

	/// <summary>
	/// The literal is the only thing that tells one accessor from another. If two accessors were
	/// given the same integer, they would resolve the same key and return the same string. A new
	/// accessor needs its own literal, taken from wherever the keys are defined.
	/// </summary>
	internal static string Resource4_02()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164374844), resourceCulture);
	}

	/// <summary>
	/// Nothing is cached in these methods. Every call runs GetResourceManager(),
	/// ResourceStringDecoder.GetString and the lookup again, so a caller that needs the value many
	/// times in a loop can store the result itself.
	/// </summary>
	internal static string Resource4_03()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164374811), resourceCulture);
	}

	internal static string Resource4_04()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164374880), resourceCulture);
	}

	/// <summary>
	/// C# evaluates the receiver before the arguments. So GetResourceManager() runs first, then
	/// ResourceStringDecoder.GetString with the literal, then the lookup. There is no try/catch, so
	/// an exception from any of the three steps reaches the caller unchanged.
	/// </summary>
	internal static string Resource4_05()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164374858), resourceCulture);
	}

	internal static string Resource4_06()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164374929), resourceCulture);
	}

	internal static string Resource4_07()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375015), resourceCulture);
	}

	internal static string Resource4_08()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164374980), resourceCulture);
	}

	/// <summary>
	/// The literals do not rise with the suffix number. Resource4_08 passes 1164374980, but
	/// Resource4_09 passes the smaller 1164374546. One accessor's literal can't be worked out from
	/// its neighbour's; each must be copied exactly as written.
	/// </summary>
	internal static string Resource4_09()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164374546), resourceCulture);
	}

	internal static string Resource4_10()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164374641), resourceCulture);
	}

	internal static string Resource4_11()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164374621), resourceCulture);
	}

	internal static string Resource4_12()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164374716), resourceCulture);
	}

	internal static string Resource4_13()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164374685), resourceCulture);
	}

	internal static string Resource4_14()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164374781), resourceCulture);
	}

	internal static string Resource4_15()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164374744), resourceCulture);
	}

	/// <summary>
	/// resourceCulture is a static field shared by the whole class, across every partial file. If
	/// it is set before a call, this accessor and all the others look up their keys under that
	/// culture. The accessors never set it themselves.
	/// </summary>
	internal static string Resource4_16()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375341), resourceCulture);
	}

	internal static string Resource4_17()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375309), resourceCulture);
	}

	internal static string Resource4_18()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375404), resourceCulture);
	}

	internal static string Resource4_19()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375371), resourceCulture);
	}

	internal static string Resource4_20()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375447), resourceCulture);
	}

	internal static string Resource4_21()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375551), resourceCulture);
	}

	internal static string Resource4_22()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375492), resourceCulture);
	}

	/// <summary>
	/// The suffix in each method name is what callers bind to; the literal's order is not. Renaming
	/// an accessor breaks its callers. Changing only the literal keeps callers compiling but makes
	/// them get a different resource.
	/// </summary>
	internal static string Resource4_23()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375083), resourceCulture);
	}

	internal static string Resource4_24()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375161), resourceCulture);
	}

	internal static string Resource4_25()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375115), resourceCulture);
	}

	internal static string Resource4_26()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375208), resourceCulture);
	}

	internal static string Resource4_27()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375289), resourceCulture);
	}

	internal static string Resource4_28()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375239), resourceCulture);
	}

	internal static string Resource4_29()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375853), resourceCulture);
	}

	/// <summary>
	/// These methods keep no state of their own: no locals beyond the call chain and no fields
	/// written. Any cost or sharing behaviour comes only from GetResourceManager,
	/// ResourceStringDecoder and resourceCulture.
	/// </summary>
	internal static string Resource4_30()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375819), resourceCulture);
	}

	internal static string Resource4_31()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375901), resourceCulture);
	}

	internal static string Resource4_32()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375959), resourceCulture);
	}

	internal static string Resource4_33()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164376063), resourceCulture);
	}

	internal static string Resource4_34()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164376026), resourceCulture);
	}

	internal static string Resource4_35()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375590), resourceCulture);
	}

	internal static string Resource4_36()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375554), resourceCulture);
	}

	internal static string Resource4_37()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375635), resourceCulture);
	}

	internal static string Resource4_38()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375743), resourceCulture);
	}

	internal static string Resource4_39()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375687), resourceCulture);
	}

	/// <summary>
	/// Same pattern, with literal 1164375764. This is the last accessor in the 116437xxxx range
	/// before the values drop.
	/// </summary>
	internal static string Resource4_40()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164375764), resourceCulture);
	}

	/// <summary>
	/// The literal falls here from 1164375764 (Resource4_40) to 1164364094. This is another case
	/// where the numbering of the accessors and the ordering of their integers disagree.
	/// </summary>
	internal static string Resource4_41()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364094), resourceCulture);
	}

	internal static string Resource4_42()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364062), resourceCulture);
	}

	internal static string Resource4_43()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364129), resourceCulture);
	}

	internal static string Resource4_44()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364125), resourceCulture);
	}

	internal static string Resource4_45()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364198), resourceCulture);
	}

	internal static string Resource4_46()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364160), resourceCulture);
	}

	internal static string Resource4_47()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364287), resourceCulture);
	}

	internal static string Resource4_48()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364258), resourceCulture);
	}

	internal static string Resource4_49()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364240), resourceCulture);
	}

	internal static string Resource4_50()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364227), resourceCulture);
	}

	/// <summary>
	/// The class is partial. Every accessor name must be unique across all of its files, and this
	/// file keeps to that by giving every method the Resource4_ prefix with a two-digit suffix.
	/// </summary>
	internal static string Resource4_51()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363788), resourceCulture);
	}

	internal static string Resource4_52()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363882), resourceCulture);
	}

	internal static string Resource4_53()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363840), resourceCulture);
	}

	internal static string Resource4_54()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363961), resourceCulture);
	}

	internal static string Resource4_55()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363931), resourceCulture);
	}

	internal static string Resource4_56()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363913), resourceCulture);
	}

	internal static string Resource4_57()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364009), resourceCulture);
	}

	internal static string Resource4_58()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363980), resourceCulture);
	}

	/// <summary>
	/// The literal goes back up to 1164364591 after Resource4_58 used 1164363980. Neighbouring
	/// values can be hundreds apart in either direction.
	/// </summary>
	internal static string Resource4_59()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364591), resourceCulture);
	}

	internal static string Resource4_60()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364549), resourceCulture);
	}

	internal static string Resource4_61()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364658), resourceCulture);
	}

	internal static string Resource4_62()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364654), resourceCulture);
	}

	internal static string Resource4_63()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364613), resourceCulture);
	}

	internal static string Resource4_64()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364708), resourceCulture);
	}

	/// <summary>
	/// Each accessor is internal and static. Code anywhere in the assembly can call it without an
	/// instance, and code outside the assembly can't call it.
	/// </summary>
	internal static string Resource4_65()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364703), resourceCulture);
	}

	internal static string Resource4_66()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364790), resourceCulture);
	}

	internal static string Resource4_67()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364776), resourceCulture);
	}

	/// <summary>
	/// This is the last accessor in this file, passing 1164364336. An accessor added after it must
	/// follow the same two-step form so that it uses the same resource manager and the shared
	/// culture.
	/// </summary>
	internal static string Resource4_68()
	{
		return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164364336), resourceCulture);
	}
}
