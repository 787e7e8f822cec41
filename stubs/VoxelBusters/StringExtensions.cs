// Stand-in for Voxel Busters' StringExtensions (Utility): printable form of a string.
namespace VoxelBusters.Utility
{
    public static class StringExtensions
    {
        public static string GetPrintableString(this string s)
        {
            return s == null ? "null" : s;
        }
    }
}
