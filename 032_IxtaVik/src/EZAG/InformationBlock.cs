/*
 * Four free-text lines carried in a payment record. Each getter trims its block and left-justifies
 * it with spaces to 35 chars, and ToString joins Block1 to Block4 into one 140-char field.
 */
namespace EZAG
{
    public class InformationBlock
    {
        /// <summary>
        /// Empty defaults let the getters trim blocks that were never set.
        /// </summary>
        public InformationBlock()
        {
            m_block1 = string.Empty;
            m_block2 = string.Empty;
            m_block3 = string.Empty;
            m_block4 = string.Empty;
        }

        public string Block1
        {
            get
            {
                // A block longer than 35 chars after trimming keeps only its first 35. The stored
                // text stays as set.
                return EZAGPaymentRecord.GetStrFixLen(m_block1.Trim(), 35, Constants.SPACE, false);
            }
            set
            {
                m_block1 = value;
            }
        }

        public string Block2
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_block2.Trim(), 35, Constants.SPACE, false);
            }
            set
            {
                m_block2 = value;
            }
        }


        public string Block3
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_block3.Trim(), 35, Constants.SPACE, false);
            }
            set
            {
                m_block3 = value;
            }
        }


        public string Block4
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_block4.Trim(), 35, Constants.SPACE, false);
            }
            set
            {
                m_block4 = value;
            }
        }


        public override string ToString()
        {
            return Block1 + Block2 + Block3 + Block4;
        }



        string m_block1;
        string m_block2;
        string m_block3;
        string m_block4;
    }
}
