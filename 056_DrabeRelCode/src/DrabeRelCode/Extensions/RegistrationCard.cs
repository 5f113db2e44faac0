using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class RegistrationCard
    {
        public RegistrationCard() { }
        public CardKind Kind { get; set; }
        public string ProductKey { get; set; }
        public string RegisterId { get; set; }
        public int Number { get; set; }
        public string Remark { get; set; }
        public DateTime? Date
        {
            set
            {
                if (value != null)
                {
                    date = value.Value.Date;
                }
                else { date = null; }
            }
            get
            {
                return date;
            }
        }
        private DateTime? date;
        private int? firstValue;
        private int? secondValue;
        private string firstText;
        private string secondText;
        public int? FirstValue
        {
            set
            {
                firstValue = value;
            }
            get
            {
                return firstValue;
            }
        }
        public int? SecondValue
        {
            set
            {
                secondValue = value;
            }
            get
            {
                return secondValue;
            }
        }
        public string FirstText
        {
            set
            {
                firstText = value;
            }
            get
            {
                return firstText;
            }
        }
        public string SecondText
        {
            set
            {
                secondText = value;
            }
            get
            {
                return secondText;
            }
        }
        public string Encode(int maxLength = -1)
        {
            CardEncoder encoder = new CardEncoder(CardReader.CreateKey(RegisterId, ProductKey));
            CardContent content = new CardContent
            {
                Number = Number.ToString(),
                Remark = Remark
            };
            if (Date != null)
            {
                content.Date = Date;
            }
            RangeItem range = new RangeItem();
            if (FirstValue != null)
            {
                range.First = FirstValue.Value;
            }
            if (SecondValue != null)
            {
                range.Second = SecondValue.Value;
            }
            if (range.First != null || range.Second != null)
            {
                content.Items.Add(range);
            }
            if (!string.IsNullOrEmpty(FirstText))
            {
                var firstItem = new FirstTextItem();
                firstItem.Text = FirstText;
                content.Items.Add(firstItem);
            }
            if (!string.IsNullOrEmpty(SecondText))
            {
                var secondItem = new SecondTextItem();
                secondItem.Text = SecondText;
                content.Items.Add(secondItem);
            }
            encoder.Add(content);
            encoder.Write();
            string text;
            if (Kind == 0)
            {
                text = encoder.ToBarcodeText(StringCipher.Decrypt(StringTable.Get("", 62265), HiddenConstants.Get(875)));
            }
            else
            {
                text = encoder.ToBarcodeText(StringCipher.Decrypt(StringTable.Get("", 63586), HiddenConstants.Get(874)));
            }
            if (maxLength > 0)
            {
                text = BarcodeText.Limit(text, maxLength);
            }
            return text;
        }
        public bool Decode(string barcode)
        {
            if (barcode == null)
            {
                throw new ArgumentNullException(@"请输入 定额纳税人 开票机 识别条码 内容!");
            }
            CardEncoder encoder = new CardEncoder(CardReader.CreateKey(RegisterId, ProductKey));
            encoder.Read(barcode);
            return encoder.Parse();
        }
        public void LoadKeys(CardReaderSource source = CardReaderSource.Default)
        {
            CardReader reader = new CardReader(source);
            reader.Read();
            ProductKey = reader.ProductKey;
            RegisterId = reader.RegisterId;
        }
    }
}
