/*
 * Static helpers that clean up or revert TextBox text as it changes: range checking against a last
 * good value, length limiting by byte width, integer-only filtering, and rollback of added
 * characters. Each one swallows its own exceptions. The last good value for the length and integer
 * helpers lives in static fields shared by every TextBox that uses them, while RangeTextBoxInput
 * keeps it in each box's Tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;

namespace TMS
{
    public class UtilTools
    {
        static string _defaultRangeValue = "1";
        /// <summary>
        /// Shared by every box using LimitTextInputLength; it starts as null.
        /// </summary>
        static string tempInput;
        /// <summary>
        /// The last integer text accepted by OnlyIntTextBoxInput for any box; "100" until one is
        /// accepted.
        /// </summary>
        static string tempText = "100";
        /// <summary>
        /// Strips spaces, then replaces out-of-range or non-numeric text with the box's own last
        /// accepted value, kept in its Tag (1 before it has one).
        /// </summary>
        public static void RangeTextBoxInput(TextBox textbox, int min, int max)
        {
            try
            {
                textbox.Text = textbox.Text.Replace(" ", "");   //去空格

                // Empty text is allowed and leaves Tag unchanged.
                if ("" == textbox.Text)
                {
                    return;
                }

                // Example with min 1, max 10 and Tag "5": "50" parses but is out of range, so Text
                // returns to "5". Text like "5x", or a value beyond int range, fails Parse and
                // reverts the same way.
                int temp = int.Parse(textbox.Text);
                if ((temp < min) || (temp > max))
                {
                    textbox.Text = textbox.Tag as string ?? _defaultRangeValue;
                }
                textbox.Tag = textbox.Text;
            }
            catch (Exception ex)
            {
                textbox.Text = textbox.Tag as string ?? _defaultRangeValue;
            }
        }

        public static void LimitTextInputLength(TextBox textbox, int maxLength)
        {
            try
            {
                // Characters that the default encoding stores in more than one byte count 2, all
                // others 1. With maxLength 4, "abcd" is kept, while "abcde" reverts to the last
                // kept text.
                int length = 0;
                for (int i = 0; i < textbox.Text.Length; i++)
                {
                    byte[] buffer = Encoding.Default.GetBytes(textbox.Text.Substring(i, 1));
                    if (buffer.Length > 1)
                    {
                        length += 2;
                    }
                    else
                    {
                        length += 1;
                    }
                }
                if (length <= maxLength)
                {
                    tempInput = textbox.Text;
                }
                if (length > maxLength)
                {
                    textbox.Text = tempInput;
                }
            }
            catch (Exception ex)
            {
 
            }
        }

        /// <summary>
        /// 只能输入整数
        /// </summary>
        /// <param name="textbox"></param>
        public static void OnlyIntTextBoxInput(TextBox textbox)
        {
            try
            {
                textbox.Text = textbox.Text.Replace(" ", "");   //去空格

                if ("" == textbox.Text)
                {
                    return;
                }

                // The parse only validates; a failure, including overflow, reverts to tempText.
                int temp = int.Parse(textbox.Text);

                tempText = textbox.Text;
            }
            catch (Exception ex)
            {
                textbox.Text = tempText;
            }
        }

        public static void LimitTextBoxInput(TextBox textBox,TextChangedEventArgs e, int min, int max)
        {
            try
            {
                // Setting Text here raises TextChanged again; the nested call sees text without
                // spaces and leaves it as is. Text is only set when there are spaces to strip,
                // so the caret stays where the user typed.
                if (textBox.Text.Contains(" "))
                {
                    textBox.Text = textBox.Text.Replace(" ", "");   //去空格
                    textBox.SelectionStart = textBox.Text.Length;   //获取光标位置
                }
                // Empty text is left as it is so the user can clear the box.
                if ("" == textBox.Text)
                {
                    return;
                }
                TextChange[] change = new TextChange[e.Changes.Count];  //根据修改的文本信息（文本修改的位置和修改的数量）
                e.Changes.CopyTo(change, 0);

                // Only the first change is examined; its Offset is where the text was inserted.
                int offset = change[0].Offset;

                // Deletions are not checked, so text left by removing characters is not
                // range-tested.
                if (change[0].AddedLength > 0)  //如果文本框中的数据增加了
                {
                    int contactID = 0;

                    // Example: typing "a" after "12" gives "12a" at offset 2, which fails to
                    // parse, so Remove(2, 1) restores "12" with the caret at 2. A digit that
                    // pushes the number past max is removed the same way.
                    if (!int.TryParse(textBox.Text, out contactID))
                    {
                        textBox.Text = textBox.Text.Remove(offset, change[0].AddedLength);
                        textBox.Select(offset, 0);
                    }
                    else if ((contactID < min) || (contactID > max))
                    {
                        textBox.Text = textBox.Text.Remove(offset, change[0].AddedLength);
                        textBox.Select(offset, 0);
                    }

                }
            }
            catch (Exception ex)
            {
                
            }
        }
    }
}
