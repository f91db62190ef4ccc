// Zastępnik kontrolek DevExpress XtraEditors: tylko składowe, których używają formularze aktualizatora,
// zbudowane na kontrolkach System.Windows.Forms. Ustawienia działają na prawdziwej kontrolce.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions( this );
        }

        public FormIconOptions IconOptions { get; }

        //Mono przy Environment.Exit finalizuje okna komunikatów już po zamknięciu GDI+, a to układa od nowa
        //ukryte okno-właściciela i czyta nieistniejącą czcionkę; przy kończeniu procesu układ jest zbędny
        protected override void OnLayout( LayoutEventArgs levent )
        {
            if ( !Environment.HasShutdownStarted )
                base.OnLayout( levent );
        }
    }

    public class FormIconOptions
    {
        private readonly Form owner;
        private Image image;

        public FormIconOptions( Form owner )
        {
            this.owner = owner;
        }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                if ( value is Bitmap bitmap )
                    owner.Icon = Icon.FromHandle( bitmap.GetHicon() );
            }
        }
    }

    public class AppearanceOptions
    {
        /// <summary>
        /// These flags are only stored here, and the font and back colour apply whatever they hold.
        /// In DevExpress, an appearance value is used only when its flag is set.
        /// </summary>
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
    }

    public class AppearanceObject
    {
        private readonly Control owner;

        public AppearanceObject( Control owner )
        {
            this.owner = owner;
        }

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public Font Font
        {
            get { return owner.Font; }
            set { owner.Font = value; }
        }

        public Color BackColor
        {
            get { return owner.BackColor; }
            set
            {
                // Setting the back colour here also switches the text to white or black by
                // brightness, which DevExpress does not do.
                owner.BackColor = value;
                // Ciemne tło przycisku wymaga jasnego tekstu.
                owner.ForeColor = value.GetBrightness() < 0.5f ? Color.White : Color.Black;
            }
        }
    }

    public class ButtonImageOptions
    {
        private readonly ButtonBase owner;

        public ButtonImageOptions( ButtonBase owner )
        {
            this.owner = owner;
        }

        public Image Image
        {
            get { return owner.Image; }
            set
            {
                owner.Image = value;
                owner.ImageAlign = ContentAlignment.MiddleLeft;
            }
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            //Etykieta dopasowuje rozmiar do tekstu
            AutoSize = true;
            Appearance = new AppearanceObject( this );
        }

        public AppearanceObject Appearance { get; }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject( this );
            ImageOptions = new ButtonImageOptions( this );
        }

        public AppearanceObject Appearance { get; }
        public ButtonImageOptions ImageOptions { get; }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Właściwości edytora; BeginInit i EndInit wywołuje kod designera.
    /// </summary>
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly TextBox owner;

        public RepositoryItemTextEdit( TextBox owner )
        {
            this.owner = owner;
        }

        public bool UseSystemPasswordChar
        {
            get { return owner.UseSystemPasswordChar; }
            set { owner.UseSystemPasswordChar = value; }
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit( this );
        }

        public RepositoryItemTextEdit Properties { get; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckBox owner;

        public RepositoryItemCheckEdit( CheckBox owner )
        {
            this.owner = owner;
        }

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit( this );
        }

        public RepositoryItemCheckEdit Properties { get; }
    }

    public class MaskSettings
    {
        private readonly NumericUpDown owner;

        public MaskSettings( NumericUpDown owner )
        {
            this.owner = owner;
        }

        /// <summary>
        /// Maska liczbowa "N00" oznacza liczby całkowite bez miejsc po przecinku.
        /// </summary>
        public void Set( string name, object value )
        {
            // Only a mask beginning with "N" has an effect here, and that effect is only to set
            // zero decimal places. Every other name or value is ignored, whereas DevExpress
            // applies the mask to input and display.
            if ( name == "mask" && value is string mask && mask.StartsWith( "N" ) )
                owner.DecimalPlaces = 0;
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItem
    {
        private readonly NumericUpDown owner;

        public RepositoryItemSpinEdit( NumericUpDown owner )
        {
            this.owner = owner;
            MaskSettings = new MaskSettings( owner );
        }

        /// <summary>
        /// Buttons added here are only stored and never shown, unlike DevExpress, which draws them
        /// on the editor.
        /// </summary>
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public MaskSettings MaskSettings { get; }

        public bool IsFloatValue
        {
            get { return owner.DecimalPlaces > 0; }
            set { owner.DecimalPlaces = value ? 2 : 0; }
        }
    }

    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            Maximum = int.MaxValue;
            Properties = new RepositoryItemSpinEdit( this );
        }

        public RepositoryItemSpinEdit Properties { get; }

        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToDecimal( value ); }
        }
    }

    public class ComboBoxItemCollection
    {
        private readonly ComboBox owner;

        public ComboBoxItemCollection( ComboBox owner )
        {
            this.owner = owner;
        }

        public void Add( object item )
        {
            owner.Items.Add( item );
        }

        public void AddRange( IEnumerable items )
        {
            foreach ( object item in items )
                owner.Items.Add( item );
        }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        private readonly ComboBox owner;

        public RepositoryItemComboBox( ComboBox owner )
        {
            this.owner = owner;
            Items = new ComboBoxItemCollection( owner );
        }

        public ComboBoxItemCollection Items { get; }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public TextEditStyles TextEditStyle
        {
            get { return owner.DropDownStyle == ComboBoxStyle.DropDownList ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard; }
            set { owner.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
        }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox( this );
        }

        public RepositoryItemComboBox Properties { get; }

        //Indeks spoza listy nie rzuca wyjątku, tylko czyści wybór
        public override int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set { base.SelectedIndex = value < Items.Count ? value : -1; }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    public class EditorButton
    {
        public EditorButton( ButtonPredefines kind )
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }

    public class EditorButtonCollection : System.Collections.Generic.List<EditorButton>
    {
    }
}
