/*
 * Checks the static validators of DVEngine, then checks that the name and numeric text boxes drop
 * a paste whose text breaks their rules. The paste checks use subclasses that send a real WM_PASTE
 * through the box's WndProc and count the pastes that reach DefWndProc.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvelin.SYRELIN.Data.Verification;
using Xunit;

public class DataVerificationTests
{
    [Fact]
    public void EngineChecksLengthsValuesBoundsNamesAndDigits()
    {
        Assert.True(DVEngine.VerifyTextMaxLength("abc", 3));
        Assert.False(DVEngine.VerifyTextMaxLength("abcd", 3));
        Assert.True(DVEngine.VerifyFieldValues("ON", new List<string> { "OFF", "ON" }));
        // Matching against the allowed values is case-sensitive, so "on" fails against "ON".
        Assert.False(DVEngine.VerifyFieldValues("on", new List<string> { "OFF", "ON" }));
        Assert.True(DVEngine.VerifyNumericBounds(1, 1, 10));
        // Both bounds are inclusive: 1 and 10 pass, 11 fails.
        Assert.True(DVEngine.VerifyNumericBounds(10, 1, 10));
        Assert.False(DVEngine.VerifyNumericBounds(11, 1, 10));
        // Space, hyphen, parentheses, slash, underscore, @ and dot are all accepted in names; # is
        // not.
        Assert.True(DVEngine.VerifyNameorLongName("ZONE-1 (A)/B_2@x.y"));
        Assert.False(DVEngine.VerifyNameorLongName("ZONE#1"));
        Assert.True(DVEngine.VerfiyNumeric("0123"));
        Assert.False(DVEngine.VerfiyNumeric("12a"));
    }

    // Mono's TextBox does not paste on WM_PASTE itself: a paste that the filter lets through is seen
    // reaching the default window procedure.
    class NameBox : MyTextBox
    {
        public int Passed;
        /// <summary>
        /// 0x302 is WM_PASTE. The clipboard is filled first because the filter checks the clipboard
        /// text before letting the message on.
        /// </summary>
        public void Paste(string clip) { Clipboard.SetText(clip); var m = Message.Create(Handle, 0x302, IntPtr.Zero, IntPtr.Zero); WndProc(ref m); }
        /// <summary>
        /// Only paste messages that got past the filter reach here; the base call keeps normal
        /// handling.
        /// </summary>
        protected override void DefWndProc(ref Message m) { if (m.Msg == 0x302) Passed++; base.DefWndProc(ref m); }
    }

    class NumberBox : NumericTextBox
    {
        public int Passed;
        public void Paste(string clip) { Clipboard.SetText(clip); var m = Message.Create(Handle, 0x302, IntPtr.Zero, IntPtr.Zero); WndProc(ref m); }
        protected override void DefWndProc(ref Message m) { if (m.Msg == 0x302) Passed++; base.DefWndProc(ref m); }
    }

    [Fact]
    public void TextBoxesDropAPasteWithBadCharacters()
    {
        var name = new NameBox();
        name.Paste("BAD#NAME");
        Assert.Equal(0, name.Passed);
        name.Paste("GOOD NAME");
        // Passed accumulates across pastes, so 1 means only the good paste got through.
        Assert.Equal(1, name.Passed);

        var number = new NumberBox();
        number.Paste("12x");
        Assert.Equal(0, number.Passed);
        number.Paste("123");
        Assert.Equal(1, number.Passed);
    }
}
