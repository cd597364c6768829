// Stand-in for the hidden-string lookup that Settings/General/EnableInline.cs calls (registry key and value name). Its string
// table is not in the tree; a number gives neutral text made from the number itself ("#<id>"). Nothing is decoded.

namespace AutomaticEmailProcessor
{
    internal static class dje_z8EAFD8SKZ34Q7RYW2QLCM5MQ5LUFVYU2QX_ejd
    {
        public static string dje_z98SM8SUF_ejd(int id)
        {
            return StringDecryptor.Decrypt(id);
        }
    }
}
