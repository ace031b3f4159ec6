/*
 * Edits a decimal number in two text boxes, a signed integral part and an unsigned decimal part,
 * each limited to a digit count. Reading Value or IsValid re-parses the text every time through
 * TextToValue, while setting Value writes the number back into the boxes through ValueToText. Text
 * that fails the digit patterns makes the control invalid with a value of zero.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace ProductDefintionEditorGUI.Dialogs.Component
{
  public class NumberWithDecimals : UserControl {

    public NumberWithDecimals() {
      InitializeComponent();
    }


    #region Declarations

    private bool amValid;
    private decimal myValue;
    private int myIntegralDigits = 10;
    private int myDecimalDigits = 2;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox myDecimalPartTextBox;
    private System.Windows.Forms.TextBox myIntegralPartTextBox;

    #endregion


    #region Properties

    public int IntegralDigits {
      get {
        return myIntegralDigits;
      }
      set {
        myIntegralDigits = value;
        // One extra character leaves room for a sign: 10 digits allow 11 characters, and 0 digits
        // still allow 2, enough for "-0".
        myIntegralPartTextBox.MaxLength = Math.Max(2, myIntegralDigits + 1);
        TextToValue();
      }
    }

    public int DecimalDigits {
      get {
        return myDecimalDigits;
      }
      set {
        myDecimalDigits = value;
        if (myDecimalDigits > 0) {
          myDecimalPartTextBox.Visible = true;
          myDecimalPartTextBox.MaxLength = myDecimalDigits;
          AdjustDecimalsWidth();
        }
        else {
          myDecimalPartTextBox.Visible = false;
          myDecimalPartTextBox.MaxLength = myDecimalDigits;
          myDecimalPartTextBox.Text = "";
        }
        TextToValue();
      }
    }

    public bool IsValid {
      get {
        TextToValue();
        return amValid;
      }
    }

    public decimal Value {
      get {
        TextToValue();
        return myValue;
      }
      set {
        // Marking the value valid lets ValueToText write it; a number with more integral digits
        // than allowed is still written, and the next read reports it invalid.
        myValue = value;
        amValid = true;
        ValueToText();
      }
    }

    #endregion


    #region Internal stuff

    private void TextToValue() {
      System.Text.RegularExpressions.Regex integralRegex;
      // With 3 integral and 2 decimal digits, the integral part must be an optional sign and 1 to
      // 3 digits and the decimal part 0 to 2 digits, so an empty integral box is invalid while an
      // empty decimal box is fine.
      if (myIntegralDigits == 0)
        integralRegex = new System.Text.RegularExpressions.Regex("^[+-]?0$");
      else
        integralRegex = new System.Text.RegularExpressions.Regex("^[+-]?[0-9]{1," + myIntegralDigits.ToString() + "}$");
      System.Text.RegularExpressions.Regex decimalsRegex = new System.Text.RegularExpressions.Regex("^[0-9]{0,"+myDecimalDigits.ToString()+"}$");

      if (!integralRegex.IsMatch(myIntegralPartTextBox.Text) || !decimalsRegex.IsMatch(myDecimalPartTextBox.Text)) {
        amValid = false;
        myValue = 0;
        return;
      }

      amValid = true;
      string sDecimal = System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat.NumberDecimalSeparator;
      // The parts are joined with the en-GB separator and parsed in that culture, so "-12" and "5"
      // give -12.5 whatever the user's locale.
      myValue = Decimal.Parse(myIntegralPartTextBox.Text + sDecimal + myDecimalPartTextBox.Text.ToString(),System.Globalization.CultureInfo.GetCultureInfo("en-GB"));
    }

    private void ValueToText() {
      if (amValid) {
        string sDecimal = System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat.NumberDecimalSeparator;
        // The appended "." guarantees at least two parts. 7 becomes "7." and splits to "7" and "".
        // 3.25 splits to "3", "25" and "". The decimal part is cut to DecimalDigits but not padded.
        string[] mycontent = (myValue.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + ".").Split(sDecimal.ToCharArray()); 
        myIntegralPartTextBox.Text = mycontent[0];
        // Because decimals are cut rather than rounded, setting 3.256 with 2 decimal digits shows
        // "3" and "25", and Value then reads back 3.25.
        myDecimalPartTextBox.Text = mycontent[1].Substring(0, Math.Min(mycontent[1].Length, Math.Max(0, myDecimalDigits)));
      }
    }

    public void SelectFirst() {
      myIntegralPartTextBox.Select();
    }


    private void AdjustDecimalsWidth() {
      string sValue = myDecimalPartTextBox.Text;
      // The box is briefly filled with DecimalDigits zeros so its preferred width fits that many
      // characters, then the user's text is restored; text already longer than the limit is
      // measured as it is.
      if (sValue.Length <= myDecimalDigits) {
        myDecimalPartTextBox.Text = new String('0', myDecimalDigits);
      }
      myDecimalPartTextBox.Width = myDecimalPartTextBox.GetPreferredSize(new System.Drawing.Size(0, 0)).Width;
      myDecimalPartTextBox.Text = sValue;
    }

    #endregion


    #region EventHandling

    private void NumberWithDecimals_Load(object sender, EventArgs e) {
      AdjustDecimalsWidth();
    }

    #endregion


    #region Component Designer generated code

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.myDecimalPartTextBox = new System.Windows.Forms.TextBox();
      this.myIntegralPartTextBox = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // myDecimalPartTextBox
      // 
      this.myDecimalPartTextBox.Location = new System.Drawing.Point(108, 0);
      this.myDecimalPartTextBox.Name = "myDecimalPartTextBox";
      this.myDecimalPartTextBox.Size = new System.Drawing.Size(14, 20);
      this.myDecimalPartTextBox.TabIndex = 3;
      this.myDecimalPartTextBox.Text = "0";
      this.myDecimalPartTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // myIntegralPartTextBox
      // 
      this.myIntegralPartTextBox.Location = new System.Drawing.Point(0, 0);
      this.myIntegralPartTextBox.Name = "myIntegralPartTextBox";
      this.myIntegralPartTextBox.Size = new System.Drawing.Size(100, 20);
      this.myIntegralPartTextBox.TabIndex = 2;
      this.myIntegralPartTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // NumberWithDecimals
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.myDecimalPartTextBox);
      this.Controls.Add(this.myIntegralPartTextBox);
      this.Name = "NumberWithDecimals";
      this.Size = new System.Drawing.Size(236, 20);
      this.Load += new System.EventHandler(this.NumberWithDecimals_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

  } // class Number Decimals
} // namespace
