namespace pellavel.Module.pub
{
    /// <summary>
    /// Number formats.
    /// </summary>
    public class NumFormat
    {
        /// <summary>
        /// A number from 1 to 99 as a Chinese ordinal numeral: 1 一, 10 十, 11 十一, 21 二十一.
        /// </summary>
        public string NumToXHChn(string num)
        {
            string d = "零一二三四五六七八九";
            int n = int.Parse(num);
            if (n < 10)
            {
                return d[n].ToString();
            }
            string s = (n < 20 ? "" : d[n / 10].ToString()) + "十";
            if (n % 10 != 0)
            {
                s += d[n % 10];
            }
            return s;
        }
    }
}
