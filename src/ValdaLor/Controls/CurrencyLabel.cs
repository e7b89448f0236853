/*
 * Shows one currency name shared by all labels of this type. Setting the static Currency stores
 * the name and invokes a static multicast delegate; each label's constructor adds its own
 * ChangeText to it and disposal removes it, so every live label changes text together. Painting
 * also reloads the shared name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    public class CurrencyLabel : Label
    {
        public delegate void SetText(string txt);

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CurrencyLabel
            // 
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Size = new System.Drawing.Size(55, 13);
            this.Text = "ريال";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CurrencyLabel_Paint);
            this.ResumeLayout(false);

        }
        #endregion

        private static string currency = "ريال";
        /// <summary>
        /// Chain of ChangeText callbacks, one per live label; null before any label is built and
        /// after all have unsubscribed.
        /// </summary>
        private static SetText setText = null;
        public static string[] AllCurrency = { "هلة سعودية", "ريال سعودي", "فلس كويتي", "دينار كويتي", "فلس بحريني",
                                                    "دينار بحريني", "فلس اماراتي", "درهم اماراتي", "درهم اماراتي", "درهم اماراتي", "ريال عماني",
                                                    "ريال عماني", "فلس قطري", "ريال قطري", "قرش مصري", "جنيه مصري", "ليرة لبنانية",
                                                    "قرش لبناني", "يورو", "سنت يوروبي", "دولار امريكي", "سنت أمريكي ", "", "فلس ليبي",
                                                    "دينار ليبي", "فلس أردنى", "دينار اردنى", "هللات المغرب", "درهم مغربي"};

        public static string Currency
        {
            get
            {
                return currency;
            }
            set
            {
                currency = value;
                // With three live labels, this one call runs all three ChangeText methods.
                if (setText != null) setText(currency);
            }
        }

        public CurrencyLabel()
        {
            InitializeComponent();
            setText += ChangeText;
            this.Disposed += delegate(object s, EventArgs e)
            {
                // Unsubscribing on dispose stops the static delegate from holding disposed labels
                // and setting their Text.
                setText -= ChangeText;
            };
        }

        private void ChangeText(string txt)
        {
            this.Text = txt;
        }

        private void CurrencyLabel_Paint(object sender, PaintEventArgs e)
        {
            // Reloading on every paint overrides any Text set directly on one label; turning off
            // AutoSize keeps the designer size of 55 by 13.
            this.Text = currency;
            AutoSize = false;
        }
    }

}
