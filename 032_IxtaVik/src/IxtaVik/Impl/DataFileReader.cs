/*
 * Reads a payment file as fixed-length blocks and joins them into records. nextBlock returns each
 * block as exactly RECORD_LENGTH characters, dropping control bytes from the two-byte prefix.
 * nextPaymentRecord appends blocks until one of type 00 or 01 begins the next record, and it keeps
 * that block in cache for the following call. Call hasNext before each nextPaymentRecord. The
 * stream closes once the end of the file is reached.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Implementation;

namespace IxtaVik.Impl;

public class DataFileReader
{
    private FileStream inStream;
    /// <summary>
    /// Holds the last block read. After a record is returned, this block is the first block of the
    /// next record.
    /// </summary>
    private string cache;
    private bool isEOFReached;

    public DataFileReader(FileInfo file)
    {
        inStream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read);
        cache = "";
    }

    public bool hasNext()
    {
        return !isEOFReached;
    }

    public string nextPaymentRecord()
    {
        StringBuilder record = new StringBuilder();
        String block = "";

        // initialize record with cached data
        record.Append(cache);

        // read blocks until the next record starts
        while ((block = nextBlock()) != null)
        {
            int blockType = int.Parse(block.Substring(0, 2));
            cache = block;
            // The first block is always taken. After it, types 02 to 09 extend the record and type
            // 00 or 01 ends it. For an empty file, the first call returns an empty string.
            if (blockType > 1 || record.ToString().Length == 0)
            {
                record.Append(block);
            }
            else
            {
                return record.ToString();
            }
        }

        return record.ToString();
    }

    private string nextBlock()
    {
        int blockContentLength = 2;
        byte[] ibuf = new byte[2];
        int n = inStream.Read(ibuf, 0, ibuf.Length);
        if (n == 1)
        {
            n += inStream.Read(ibuf, 1, 1);
            // a lone trailing line break ends the file
            if (n == 1 && char.GetUnicodeCategory((char)ibuf[0]) == UnicodeCategory.Control)
            {
                n = 0;
            }
        }

        // end of file
        if (n == 0)
        {
            isEOFReached = true;
            inStream.Close();
            return null;
        }

        // corrupted data file
        if (n != ibuf.Length)
        {
            throw new IOException("Invalid record prefix length, data file corrupted");
        }

        char c1 = (char)ibuf[0];
        char c2 = (char)ibuf[1];
        StringBuilder buff = new StringBuilder();

        // A control byte in the prefix, such as a line break between blocks, is dropped, and one
        // more body byte is read in its place. The block therefore still holds RECORD_LENGTH
        // characters; for "\r\n", both bytes are replaced.
        if (char.GetUnicodeCategory(c1) != UnicodeCategory.Control)
        {
            buff.Append(c1);
        }
        else
        {
            blockContentLength--;
        }

        if (char.GetUnicodeCategory(c2) != UnicodeCategory.Control)
        {
            buff.Append(c2);
        }
        else
        {
            blockContentLength--;
        }

        // read the rest of the block
        byte[] buf = new byte[InternalConstants.RECORD_LENGTH - blockContentLength];
        // If nothing follows a complete prefix, that counts as end of file and the prefix is
        // discarded. A partly filled body counts as corruption.
        n = inStream.Read(buf, 0, buf.Length);

        // end of file
        if (n == 0)
        {
            isEOFReached = true;
            inStream.Close();
            return null;
        }

        // corrupted data file
        if (n != buf.Length)
        {
            throw new IOException("Invalid record length, data file corrupted");
        }

        for (int i = 0; i < buf.Length; i++)
        {
            // Each byte becomes the char with the same numeric value, from 0 to 255, with no text
            // encoding applied.
            buff.Append((char)buf[i]);
        }

        // check data file for corruptness
        // the prefix must be two digits starting with '0'
        if (!char.IsDigit(buff[0]) || !char.IsDigit(buff[1]) || buff[0] != '0')
        {
            throw new IOException("Corrupted data file: [" + buff + "]");
        }

        return buff.ToString();
    }
}
