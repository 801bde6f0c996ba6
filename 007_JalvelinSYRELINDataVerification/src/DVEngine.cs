/*
 * Static checks for user-entered data: a maximum text length, membership in a list of allowed
 * values, an inclusive integer range, and per-character filters for names and for digits. Each
 * string filter applies its character rule in order and stops at the first character it rejects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace Jalvelin.SYRELIN.Data.Verification
{
    public class DVEngine
    {
        #region Methods
        public static bool VerifyTextMaxLength(string text, int allowedLength)
        {
            bool isVerified = false;

            // Text exactly at the limit passes: with allowedLength 5, "abcde" is accepted and
            // "abcdef" is rejected.
            if(text.Length<=allowedLength)
            {
                isVerified = true;
            }

            return isVerified;
        }

        public static bool VerifyFieldValues(string dataToVerify, List<string> allowedValues)
        {
            bool isVerified = false;

            foreach(string str in allowedValues)
            {
                // The match is exact, case-sensitive string equality, and an empty allowedValues
                // list yields false.
                if (str == dataToVerify)
                {
                    isVerified = true;
                }
            }

            return isVerified;
        }

        public static bool VerifyNumericBounds(int data, int min, int max)
        {
            bool isVerified = false;
             // Both bounds are inclusive: with min 1 and max 10, the values 1 and 10 pass while 0
             // and 11 fail.
             if (data >= min && data <= max)
            {
                isVerified = true;
            }

            return isVerified;
        }

        public static bool VerifyNameorLongName(char c)
        {
            bool isVerified = true;
            // The separating spaces are members too, so a space is an allowed character.
            string symbols = " - ( ) < > / \\ + _ = @ * . ";

            //if the symbols dont contain the characters entered in the tb return false
            if (!symbols.Contains(c) && !Char.IsLetterOrDigit(c) && c!=8 && !Char.IsControl(c))
                {
                    isVerified = false;
                }
            return isVerified;
            }


        public static bool VerifyNameorLongName(string longName)
            {
                bool isVerified = true;

                // An empty string passes because the loop never runs.
                for (int i = 0; i < longName.Length; i++)
                {
                    char c = longName[i];
                    if (!VerifyNameorLongName(c))
                    {
                        isVerified = false;
                        break;
                    }
                }

                return isVerified;
            }



        public static bool VerifyNumeric(char c)
        {
            bool isVerified = true;
            // Char.IsDigit accepts any Unicode decimal digit, so minus signs and decimal points
            // are rejected.
            if (!Char.IsDigit(c))
            {
                isVerified = false;
            }
            return isVerified;
        }

        public static bool VerfiyNumeric(string text)
        {
            bool isVerified = true;

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (!VerifyNumeric(c))
                {
                    isVerified = false;
                    break;
                }
            }

            return isVerified;
        }


        #endregion
    }
}
