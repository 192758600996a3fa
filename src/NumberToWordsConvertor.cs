/*
 * Turns a signed int into English words in two scales: a Western one grouped by thousands
 * (Thousand, Million, Billion) and an Indian one grouped as Thousand, Lakh and Crore. Both methods
 * use the same tables of units, teens and tens. Each renders every digit group as hundreds plus a
 * two-digit remainder and puts "and" after a hundred or before the lowest group. Zero and
 * int.MinValue get fixed strings before any arithmetic, and the double overload truncates and uses
 * the Indian form.
 */
using System;
using System.Linq;
using System.Text;

namespace NorreLix
{
    class NumberToWordsConvertor
    {
        #region convertion for western indian
        /// <summary>
        /// Convert Integers to Western indian Equivalent Words like Thousand,Million,Billion
        /// </summary>
        /// <param name="number">Number to convert in words</param>
        /// <returns>String in words</returns>
        internal static string ToWesternWords(int number)
        {
            if (number == 0)
                return "Zero";

            // int.MinValue gets a fixed string because its negation does not fit in an int, so the
            // sign stripping below would leave it negative and the loop would produce nothing.
            if (number == int.MinValue)
                return "Minus Two Billion One Hundred Forty Seven Million Four Hundred Eighty Three Thousand Six Hundred and Forty Eight";

            int d, t;
            // Every word ends in a space so pieces can be joined directly, and ones[0] is empty so
            // a zero units digit adds nothing after Twenty or Hundred.
            string[] ones = { "", "One ", "Two ", "Three ", "Four ", "Five ", "Six ", "Seven ", "Eight ", "Nine " };
            string[] tens = { "Ten ", "Eleven ", "Twelve ", "Thirteen ", "Fourteen ", "Fifteen ", "Sixteen ", "Seventeen ", "Eighteen ", "Nineteen " };
            string[] twenties = { "Twenty ", "Thirty ", "Forty ", "Fifty ", "Sixty ", "Seventy ", "Eighty ", "Ninety " };
            string[] thousands = { "Thousand ", "Million ", "Billion " };
            int unsignedNum = number;
            if (number < 0)
            {
                unsignedNum = -number;
            }


            StringBuilder builder = new StringBuilder();
            int index = 0;
            // Three digits are taken at a time from the low end and each group's words are
            // prepended, so higher groups come first; index 1 takes Thousand, 2 Million and 3
            // Billion.
            while (unsignedNum > 0)
            {
                StringBuilder b = new StringBuilder();
                int number3digits = unsignedNum % 1000;
                unsignedNum = unsignedNum / 1000;

                if (number3digits > 0)
                {
                    // The group splits into hundreds d, tens h and units t: for 234, h is 23 minus
                    // 20 = 3, d is 2 and t is 4, giving Two Hundred and Thirty Four.
                    t = number3digits % 10;
                    int h = number3digits / 10;
                    d = number3digits / 100;
                    h = h - (10 * d);

                    if (d > 0)
                        b.Append(ones[d] + "Hundred ");

                    if (t > 0 || h > 0)
                    {
                        // The lowest group also gets "and" when higher digits remain, so 1005
                        // reads One Thousand and Five.
                        if (d > 0 || (index == 0 && unsignedNum > 0))
                            b.Append("and ");

                        if (h == 0)
                            b.Append(ones[t]);
                        else if (h == 1)
                            b.Append(tens[t]);
                        else
                            b.Append(twenties[h - 2] + ones[t]);
                    }
                    // An all-zero group skips this block, so 1000005 has no Thousand and reads One
                    // Million and Five.
                    if (index != 0)
                        b.Append(thousands[index - 1]);
                }
                index++;
                builder.Insert(0, b.ToString());
            }
            if (number < 0)
            {
                builder.Insert(0, "Minus ");
                number = -number;
            }

            return builder.ToString().TrimEnd();
        }

        /// <summary>
        /// The cast drops any fraction toward zero and the call goes to the Lakh/Crore overload, so
        /// 12.9 reads Twelve.
        /// </summary>
        internal static string ToWords(double number)
        {
            return ToWords((int)number);
        }
        #endregion

        #region convertion for simple indian
        /// <summary>
        /// Convert Integers to Simple Indian Equivalent Words like Thousand,Lakh,Crore
        /// </summary>
        /// <param name="number">Number to convert in words</param>
        /// <returns>String in words</returns>
        internal static string ToWords(int number)
        {
            if (number == 0)
                return "Zero";

            if (number == int.MinValue)
                return "Minus Two Hundred and Fourteen Crore Seventy Four Lakh Eighty Three Thousand Six Hundred and Forty Eight";

            // words holds units below a thousand, then two-digit thousands, two-digit lakhs, and
            // crores, which can reach 214.
            int[] words = new int[4];
            int n, d, t;
            StringBuilder builder = new StringBuilder();
            if (number < 0)
            {
                builder.Append("Minus ");
                number = -number;
            }

            string[] ones = { "", "One ", "Two ", "Three ", "Four ", "Five ", "Six ", "Seven ", "Eight ", "Nine " };
            string[] tens = { "Ten ", "Eleven ", "Twelve ", "Thirteen ", "Fourteen ", "Fifteen ", "Sixteen ", "Seventeen ", "Eighteen ", "Nineteen " };
            string[] twenties = { "Twenty ", "Thirty ", "Forty ", "Fifty ", "Sixty ", "Seventy ", "Eighty ", "Ninety " };
            string[] thousands = { "Thousand ", "Lakh ", "Crore " };
      
            // For 123456789, words[0]=789, words[1]=123456-123400=56, words[2]=1234-1200=34 and
            // words[3]=12, which reads Twelve Crore Thirty Four Lakh Fifty Six Thousand Seven
            // Hundred and Eighty Nine.
            words[0] = number % 1000;

            words[1] = number / 1000;
            words[2] = number / 100000;
            words[1] = words[1] - (100 * words[2]);
            words[3] = number / 10000000;//crore

            words[2] = words[2] - 100 * words[3];
            // This stays 0 below a thousand, and that stops the units group from getting a leading
            // "and".
            int max_non_zero_pow = 0;
            for (int k = 3; k > 0; k--)
            {
                if (words[k] != 0)
                {
                    max_non_zero_pow = k;
                    break;
                }
            }

            for (int j = max_non_zero_pow; j >= 0; j--)
            {

                // Zero groups are skipped, so 10000001 reads One Crore and One with no empty Lakh
                // or Thousand.
                if (words[j] == 0)
                    continue;

                t = words[j] % 10;
                d = words[j] / 10;
                n = words[j] / 100;
                d = d - (10 * n);


                // Apart from units, only the crore group can exceed 99, so only it can carry
                // Hundred, as in Two Hundred and Fourteen Crore.
                if (n > 0)
                    builder.Append(ones[n] + "Hundred ");


                if (t > 0 || d > 0)
                {
                    if (n > 0 || (j == 0 && max_non_zero_pow > 0))
                        builder.Append("and ");

                    if (d == 0)
                        builder.Append(ones[t]);
                    else if (d == 1)
                        builder.Append(tens[t]);
                    else
                        builder.Append(twenties[d - 2] + ones[t]);
                }


                if (j != 0)
                    builder.Append(thousands[j - 1]);
            }

            // TrimEnd removes the space left by the last word.
            return builder.ToString().TrimEnd();
        }
        #endregion
    }
}
