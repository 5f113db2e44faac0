/*
 * Converts a byte buffer into an int pixel array using six static routines that share one
 * parameter list. The routines differ in how many pixels form a group, how many rows each pass
 * writes, and how leftover pixels at row and image edges are finished. Each group reads two shared
 * bytes (colorA, colorB) once. Each pixel's own byte is then passed with that pair to
 * owner.oenmve, which writes into the pixel array slot through its out parameter. Every cursor is
 * a plain int that the routines advance themselves, so the caller's start indices, strides and
 * counts must keep every array access in range.
 */
using System.Xml.Serialization;

namespace DrabeRelCode.Extensions
{
  internal sealed partial class upnmya
  {
    /// <summary>
    /// Writes two output rows per pass: the upper row through pixelIndex and the lower row through
    /// lowerIndex. Each full group reads colorA and colorB, writes two upper and two lower pixels
    /// from four data bytes, then advances both pixel cursors and dataIndex. When counter ends a
    /// row equal to qvqupb(2), one more pixel is written per row. If rowCount ends equal to
    /// qvqupb(2) after the pairs, a last row is written through the upper cursor only, with its own
    /// partial-group tail.
    /// </summary>
    private static void oenmvy(
      upnmya owner,
      int[] pixels,
      int pixelIndex,
      int pixelStep,
      int counter,
      int reserved,
      int span,
      int rowCount,
      byte[] data,
      int dataIndex,
      int dataStride)
    {
      // colorB, tailColorB and lastColorB live outside the loops, so a write that runs before the
      // current group's read would use the value kept from the previous group.
      int colorB = 0;
      int tailColorB = 0;
      int lastColorB = 0;
      // The division runs before the multiply, so any remainder of dataStride by the divisor is
      // dropped before scaling. The scaled value is what each row pass adds to dataIndex.
      int scaledStride = dataStride / upnrho.qvqupb(9) * upnrho.qvqupb(73);
      dataStride = scaledStride;
      // The lower row starts one full row of output (span plus the pixelStep gap) after the upper
      // row.
      int lowerIndex = pixelIndex + span + pixelStep;
      // Rows are consumed in pairs of size qvqupb(9); whatever is left when this loop stops is
      // handled by the single-row code after it.
      while (rowCount >= upnrho.qvqupb(9))
      {
        // counter restarts at the full row width for each row pair and counts down by one group
        // per pass.
        counter = span;
        while (counter >= upnrho.qvqupb(9))
        {
          // colorA is read before the state machine starts, so every write in this group sees the
          // same colorA.
          int colorA = data[dataIndex + upnrho.qvqupb(10)];
          int state = upnrho.qvqupb(9);
          bool running = true;
          while (running)
          {
            // Each pass XORs state with a fixed key and dispatches on the result. The literal
            // values assigned in the cases chain them into one fixed order, and case 9 ends the
            // group.
            state ^= upnrho.qvqupb(228);
            switch (state - 79)
            {
              case 0:
                // Moves dataIndex past all the bytes this group used; every offset read in later
                // cases is relative to the new position.
                dataIndex += upnrho.qvqupb(73);
                state = 8;
                break;
              case 1:
                // Second upper-row pixel, using the data byte at offset qvqupb(2).
                owner.oenmve(out pixels[pixelIndex + upnrho.qvqupb(2)], data[dataIndex + upnrho.qvqupb(2)], colorA, colorB);
                state = upnrho.qvqupb(29);
                break;
              case 2:
                lowerIndex += upnrho.qvqupb(9);
                state = 31;
                break;
              case 3:
                // colorB comes from its own offset within the group, separate from the per-pixel
                // bytes at the other offsets.
                colorB = data[dataIndex + upnrho.qvqupb(29)];
                state = 7;
                break;
              case 4:
                pixelIndex += upnrho.qvqupb(9);
                state = 1;
                break;
              case 5:
                state = 4;
                break;
              case 6:
                // The lower row's pixels take their bytes from offsets qvqupb(9) and qvqupb(20),
                // after the upper row's two.
                owner.oenmve(out pixels[lowerIndex], data[dataIndex + upnrho.qvqupb(9)], colorA, colorB);
                state = 6;
                break;
              case 7:
                owner.oenmve(out pixels[lowerIndex + upnrho.qvqupb(2)], data[dataIndex + upnrho.qvqupb(20)], colorA, colorB);
                state = 3;
                break;
              case 8:
                owner.oenmve(out pixels[pixelIndex], data[dataIndex], colorA, colorB);
                state = 0;
                break;
              case 9:
                running = false;
                break;
              default:
                // Any value without a case resets the machine to its start value, so the sequence
                // restarts instead of stopping.
                state = upnrho.qvqupb(9);
                break;
            }
          }
          counter -= upnrho.qvqupb(9);
        }
        // A leftover of exactly qvqupb(2) at the row end gets a shorter group: one upper and one
        // lower pixel.
        if (counter == upnrho.qvqupb(2))
        {
          int tailColorA = data[dataIndex + upnrho.qvqupb(10)];
          // This tail machine starts from upnmvr.tpuqkp(62) and uses a different XOR key, so its
          // case values do not overlap the full-group machine's.
          int state = upnmvr.tpuqkp(62);
          bool running = true;
          while (running)
          {
            state ^= upnrho.qvqupb(208);
            switch (state)
            {
              case -87:
                owner.oenmve(out pixels[lowerIndex], data[dataIndex + upnrho.qvqupb(9)], tailColorA, tailColorB);
                state = -12;
                break;
              case -86:
                owner.oenmve(out pixels[pixelIndex], data[dataIndex], tailColorA, tailColorB);
                state = -15;
                break;
              case -85:
                lowerIndex += upnrho.qvqupb(2);
                state = upnour.omedsk(64);
                break;
              case -84:
                pixelIndex += upnrho.qvqupb(2);
                state = -13;
                break;
              case -83:
                tailColorB = data[dataIndex + upnrho.qvqupb(29)];
                state = -14;
                break;
              case -82:
                state = -10;
                break;
              case -81:
                running = false;
                break;
              default:
                state = upnmvr.tpuqkp(62);
                break;
            }
          }
          // The tail group still consumes the full group width of data bytes, which keeps
          // dataIndex aligned for the next row.
          dataIndex += upnrho.qvqupb(73);
        }
        // Skips the upper cursor over the lower row just written, plus the pixelStep gaps, so it
        // lands on the next pair's upper row.
        pixelIndex += pixelStep * upnrho.qvqupb(9) + span;
        lowerIndex += pixelStep * upnrho.qvqupb(9) + span;
        // Adds the scaled stride to move dataIndex to the next row pair's bytes.
        dataIndex += dataStride;
        rowCount -= upnrho.qvqupb(9);
      }
      // Only a leftover row count of exactly qvqupb(2) gets the single-row pass; any other value
      // ends here.
      if (rowCount != upnrho.qvqupb(2))
        return;
      counter = span;
      for (; counter >= upnrho.qvqupb(9); counter -= upnrho.qvqupb(9))
      {
        // In the last-row loop each group still reads colorA and lastColorB from the same offsets
        // as a full group, but writes only upper-row pixels.
        int lastColorA = data[dataIndex + upnrho.qvqupb(10)];
        int state = upnrho.qvqupb(2);
        bool running = true;
        while (running)
        {
          state ^= upnrho.qvqupb(190);
          switch (state)
          {
            case 88:
              running = false;
              break;
            case 81:
              state = 7;
              break;
            case 82:
              dataIndex += upnrho.qvqupb(73);
              state = 14;
              break;
            case 83:
              owner.oenmve(out pixels[pixelIndex], data[dataIndex], lastColorA, lastColorB);
              state = 0;
              break;
            case 84:
              lowerIndex += upnrho.qvqupb(9);
              state = 4;
              break;
            case 85:
              pixelIndex += upnrho.qvqupb(9);
              state = upnrho.qvqupb(9);
              break;
            case 86:
              owner.oenmve(out pixels[pixelIndex + upnrho.qvqupb(2)], data[dataIndex + upnrho.qvqupb(2)], lastColorA, lastColorB);
              state = 3;
              break;
            case 87:
              lastColorB = data[dataIndex + upnrho.qvqupb(29)];
              state = 5;
              break;
            default:
              state = upnrho.qvqupb(2);
              break;
          }
        }
      }
      // The final leftover pixel of the last row reads both colors directly and writes one pixel
      // without a state machine.
      if (counter == upnrho.qvqupb(2))
      {
        int endColorA = data[dataIndex + upnrho.qvqupb(10)];
        int endColorB = data[dataIndex + upnrho.qvqupb(29)];
        owner.oenmve(out pixels[pixelIndex], data[dataIndex], endColorA, endColorB);
      }
    }

    /// <summary>
    /// Writes one output row per pass. The row is split into span &gt;&gt; qvqupb(2) groups, each
    /// writing two adjacent pixels from one colorA/colorB pair. When span has the qvqupb(2) bit
    /// set, one more single-pixel group finishes the row. Rows repeat until rowCount, decremented
    /// after each row, reaches zero.
    /// </summary>
    private static void oenmvz(
      upnmya owner,
      int[] pixels,
      int pixelIndex,
      int pixelStep,
      int counter,
      int reserved,
      int span,
      int rowCount,
      byte[] data,
      int dataIndex,
      int dataStride)
    {
      int colorB = 0;
      int tailColorB = 0;
      // Here the multiply runs before the division, so the remainder is dropped only after
      // scaling, which is the reverse of the order in oenmvy.
      int scaledStride = dataStride * upnrho.qvqupb(10) / upnrho.qvqupb(9);
      dataStride = scaledStride;
      do
      {
        // The group count is recomputed from span for every row, because counter is consumed by
        // the group loop.
        int halfSpan = span >> upnrho.qvqupb(2);
        counter = halfSpan;
        bool again;
        do
        {
          int colorA = data[dataIndex + upnrho.qvqupb(9)];
          // inner selects the step within a group, and state selects whether the inner switch
          // runs. The outer cases reset or XOR inner so that steps run in a fixed order.
          int inner = upnour.omedsk(64);
          int state = -13;
          again = false;
          bool running = true;
          while (running)
          {
            state ^= upnrho.qvqupb(191);
            switch (state)
            {
              case -89:
                {
                  bool handled = true;
                  switch (inner)
                  {
                    case -88:
                      pixelIndex += upnrho.qvqupb(9);
                      inner = -10;
                      break;
                    case -87:
                      owner.oenmve(out pixels[pixelIndex], data[dataIndex], colorA, colorB);
                      inner = upnmvr.tpuqkp(57);
                      break;
                    case -86:
                      inner = -16;
                      break;
                    case -85:
                      owner.oenmve(out pixels[pixelIndex + upnrho.qvqupb(2)], data[dataIndex + upnrho.qvqupb(2)], colorA, colorB);
                      inner = -14;
                      break;
                    case -84:
                      dataIndex += upnrho.qvqupb(10);
                      inner = -12;
                      break;
                    case -83:
                      colorB = data[dataIndex + upnrho.qvqupb(20)];
                      inner = -13;
                      break;
                    case -82:
                      // The group loop ends when the decremented counter reaches zero. The "again"
                      // case instead restarts the do-loop, which re-reads colorA at the advanced
                      // dataIndex.
                      if ((counter = counter - upnrho.qvqupb(2)) == 0)
                      {
                        running = false;
                        break;
                      }
                      inner = -11;
                      break;
                    case -81:
                      again = true;
                      running = false;
                      break;
                    default:
                      handled = false;
                      break;
                  }
                  // An exit set inside the inner switch must skip the inner XOR and state reset
                  // below, or the loop would keep running.
                  if (!running)
                    break;
                  if (handled)
                  {
                    // After a handled step, inner is XORed with the key so that the next pass
                    // lands on the following step.
                    inner ^= upnrho.qvqupb(230);
                    state = upnmvr.tpuqkp(59);
                  }
                  else
                    state = -15;
                  break;
                }
              case -88:
                inner = upnour.omedsk(64);
                state = -13;
                break;
              case -87:
                state = -16;
                break;
              case -86:
                inner ^= upnrho.qvqupb(230);
                state = upnmvr.tpuqkp(59);
                break;
              default:
                state = upnmvr.tpuqkp(59);
                break;
            }
          }
        }
        while (again);
        // The odd-pixel tail writes one pixel and still advances dataIndex by a full group's
        // bytes.
        if ((span & upnrho.qvqupb(2)) != 0)
        {
          int tailColorA = data[dataIndex + upnrho.qvqupb(9)];
          int step = upnrho.qvqupb(72);
          bool inBlock = true;
          while (inBlock)
          {
            step ^= upnrho.qvqupb(180);
            switch (step)
            {
              case 87:
                owner.oenmve(out pixels[pixelIndex], data[dataIndex], tailColorA, tailColorB);
                step = 11;
                break;
              case 88:
                pixelIndex += upnrho.qvqupb(2);
                step = 8;
                break;
              case 89:
                step = 10;
                break;
              case 90:
                tailColorB = data[dataIndex + upnrho.qvqupb(20)];
                step = upnrho.qvqupb(10);
                break;
              case 91:
                inBlock = false;
                break;
              default:
                step = upnrho.qvqupb(72);
                break;
            }
          }
          dataIndex += upnrho.qvqupb(10);
        }
        // pixelIndex has already moved across the row's pixels, so adding pixelStep alone skips
        // only the gap before the next row.
        pixelIndex += pixelStep;
        dataIndex += dataStride;
      }
      while ((rowCount = rowCount - upnrho.qvqupb(2)) != 0);
    }

    /// <summary>
    /// Writes row pairs in groups of four pixels per row. A setup state machine first scales
    /// dataStride, computes rowAdvance and decides whether the fast path may run. The fast path
    /// requires that the masked bits of both rowCount and span are clear; it writes full groups
    /// only and returns. Otherwise a general loop handles each group with a cascade that can start
    /// part-way, for a short final group, and leaves out lower-row writes when only one row
    /// remains.
    /// </summary>
    private static void oenmwb(
      upnmya owner,
      int[] pixels,
      int pixelIndex,
      int pixelStep,
      int counter,
      int reserved,
      int span,
      int rowCount,
      byte[] data,
      int dataIndex,
      int dataStride)
    {
      int rowAdvance = 0;
      int colorB = 0;
      int tailColorB = 0;
      bool settled = false;
      int lowerIndex = pixelIndex + span + pixelStep;
      bool skipPairs = false;
      // The setup machine's start value comes from upnoxw.ctosmp(83), and its cases are matched
      // after adding 79.
      int state = upnoxw.ctosmp(83);
      bool running = true;
      while (running)
      {
        state ^= upnrho.qvqupb(191);
        switch (state + 79)
        {
          case 0:
            // Multiply before divide, as in oenmvz, so the remainder is dropped only after
            // scaling.
            dataStride = dataStride * upnrho.qvqupb(15) / upnrho.qvqupb(10);
            state = -22;
            break;
          case 1:
            state = -21;
            break;
          case 2:
            // A set bit under the rowCount mask sends the routine to the general path; a clear bit
            // ends setup with skipPairs false.
            if ((rowCount & upnrho.qvqupb(20)) == 0)
            {
              skipPairs = false;
              running = false;
              break;
            }
            state = -20;
            break;
          case 3:
            // rowAdvance moves a cursor from just past one row's pixels over the other row of the
            // pair, and is used by both paths.
            rowAdvance = upnrho.qvqupb(9) * pixelStep + span;
            state = upnoxw.ctosmp(82);
            break;
          case 4:
            skipPairs = true;
            running = false;
            break;
          default:
            state = upnoxw.ctosmp(83);
            break;
        }
      }
      // Both the rowCount check and the span bit must pass; otherwise full groups cannot be
      // assumed, and the general path runs instead.
      if (!skipPairs && (span & upnrho.qvqupb(2)) == 0)
      {
        for (; rowCount >= upnrho.qvqupb(9); rowCount -= upnrho.qvqupb(9))
        {
          // counter holds full groups, not pixels, because the span is shifted by qvqupb(9).
          counter = span >> upnrho.qvqupb(9);
          bool again;
          do
          {
            // colorA and colorB sit at offsets qvqupb(4) and qvqupb(72), after the eight per-pixel
            // bytes that the group's writes read.
            int colorA = data[dataIndex + upnrho.qvqupb(4)];
            int step = upnrho.qvqupb(29);
            again = false;
            bool inBlock = true;
            while (inBlock)
            {
              step ^= upnrho.qvqupb(191);
              switch (step)
              {
                case 86:
                  // The four upper-row writes use data offsets 0, qvqupb(2), qvqupb(9) and
                  // qvqupb(20). The four lower-row writes use qvqupb(10), qvqupb(29), qvqupb(73)
                  // and qvqupb(48).
                  owner.oenmve(out pixels[pixelIndex + upnrho.qvqupb(20)], data[dataIndex + upnrho.qvqupb(20)], colorA, colorB);
                  step = 3;
                  break;
                case 87:
                  owner.oenmve(out pixels[pixelIndex], data[dataIndex], colorA, colorB);
                  step = 4;
                  break;
                case 88:
                  owner.oenmve(out pixels[pixelIndex + upnrho.qvqupb(9)], data[dataIndex + upnrho.qvqupb(9)], colorA, colorB);
                  step = 15;
                  break;
                case 89:
                  step = 0;
                  break;
                case 90:
                  owner.oenmve(out pixels[lowerIndex], data[dataIndex + upnrho.qvqupb(10)], colorA, colorB);
                  step = 58;
                  break;
                case 91:
                  lowerIndex += upnrho.qvqupb(10);
                  step = 59;
                  break;
                case 92:
                  colorB = data[dataIndex + upnrho.qvqupb(72)];
                  step = 14;
                  break;
                case 93:
                  owner.oenmve(out pixels[pixelIndex + upnrho.qvqupb(2)], data[dataIndex + upnrho.qvqupb(2)], colorA, colorB);
                  step = 1;
                  break;
                case 94:
                  owner.oenmve(out pixels[lowerIndex + upnrho.qvqupb(9)], data[dataIndex + upnrho.qvqupb(73)], colorA, colorB);
                  step = 56;
                  break;
                case 95:
                  pixelIndex += upnrho.qvqupb(10);
                  step = 2;
                  break;
                case 96:
                  // The decrement stops the group loop at zero; otherwise the "again" case
                  // restarts it for the next group.
                  if ((counter = counter - upnrho.qvqupb(2)) == 0)
                  {
                    inBlock = false;
                    break;
                  }
                  step = 61;
                  break;
                case 97:
                  owner.oenmve(out pixels[lowerIndex + upnrho.qvqupb(20)], data[dataIndex + upnrho.qvqupb(48)], colorA, colorB);
                  step = 6;
                  break;
                case 98:
                  dataIndex += upnrho.qvqupb(15);
                  step = 57;
                  break;
                case 99:
                  owner.oenmve(out pixels[lowerIndex + upnrho.qvqupb(2)], data[dataIndex + upnrho.qvqupb(29)], colorA, colorB);
                  step = upnrho.qvqupb(48);
                  break;
                case 100:
                  again = true;
                  inBlock = false;
                  break;
                default:
                  step = upnrho.qvqupb(29);
                  break;
              }
            }
          }
          while (again);
          pixelIndex += rowAdvance;
          lowerIndex += rowAdvance;
          dataIndex += dataStride;
        }
        // Returning here keeps the general path from processing rows that the fast path has
        // already written.
        return;
      }
      // The general path runs while rowCount is above qvqupb(3); the check at the bottom ends it
      // after the last row or pair.
      while (rowCount > upnrho.qvqupb(3))
      {
        counter = span;
        while (counter > upnrho.qvqupb(3))
        {
          int tailColorA = data[dataIndex + upnrho.qvqupb(4)];
          int step = upnrho.qvqupb(10);
          int entry = 2;
          bool inBlock = true;
          // This machine sets entry, which picks where the write cascade below starts. Entry 0
          // includes the top lower-row pixel, entry 1 starts at the top upper-row pixel, and entry
          // 2 skips both.
          while (inBlock)
          {
            step ^= upnrho.qvqupb(193);
            switch (step)
            {
              case 82:
                if (counter >= upnrho.qvqupb(2))
                {
                  step = upnrho.qvqupb(48);
                  break;
                }
                if (rowCount == upnrho.qvqupb(2))
                {
                  entry = 1;
                  inBlock = false;
                  break;
                }
                step = 10;
                break;
              case 83:
                if (rowCount == upnrho.qvqupb(2))
                {
                  entry = 1;
                  inBlock = false;
                  break;
                }
                step = 10;
                break;
              case 84:
                // settled is set from a comparison of constants. While it is true, the lower
                // blocks of the cascade are skipped.
                settled = upnrho.qvqupb(3) != 0;
                step = 0;
                break;
              case 85:
                if (counter <= upnrho.qvqupb(20))
                {
                  entry = 2;
                  inBlock = false;
                  break;
                }
                step = 1;
                break;
              case 86:
                tailColorB = data[dataIndex + upnrho.qvqupb(72)];
                step = 6;
                break;
              case 87:
                step = 5;
                break;
              case 88:
                entry = 0;
                inBlock = false;
                break;
              default:
                step = upnrho.qvqupb(10);
                break;
            }
          }
          // The cascade writes positions from highest to lowest. Each block also writes the
          // matching lower-row pixel unless rowCount equals qvqupb(2).
          if (entry == 0)
            owner.oenmve(out pixels[lowerIndex + upnrho.qvqupb(20)], data[dataIndex + upnrho.qvqupb(48)], tailColorA, tailColorB);
          if (entry <= 1)
          {
            owner.oenmve(out pixels[pixelIndex + upnrho.qvqupb(20)], data[dataIndex + upnrho.qvqupb(20)], tailColorA, tailColorB);
            settled = upnrho.qvqupb(2) != 0;
          }
          // A block is skipped when counter equals its position's value or settled is already
          // true, so a short final group writes only the pixels it has.
          if (!(counter == upnrho.qvqupb(20) | settled))
          {
            if (rowCount != upnrho.qvqupb(2))
              owner.oenmve(out pixels[lowerIndex + upnrho.qvqupb(9)], data[dataIndex + upnrho.qvqupb(73)], tailColorA, tailColorB);
            owner.oenmve(out pixels[pixelIndex + upnrho.qvqupb(9)], data[dataIndex + upnrho.qvqupb(9)], tailColorA, tailColorB);
            settled = upnrho.qvqupb(2) != 0;
          }
          if (!(counter == upnrho.qvqupb(9) | settled))
          {
            if (rowCount != upnrho.qvqupb(2))
              owner.oenmve(out pixels[lowerIndex + upnrho.qvqupb(2)], data[dataIndex + upnrho.qvqupb(29)], tailColorA, tailColorB);
            owner.oenmve(out pixels[pixelIndex + upnrho.qvqupb(2)], data[dataIndex + upnrho.qvqupb(2)], tailColorA, tailColorB);
            settled = upnrho.qvqupb(2) != 0;
          }
          if (!(counter == upnrho.qvqupb(2) | settled))
          {
            if (rowCount != upnrho.qvqupb(2))
              owner.oenmve(out pixels[lowerIndex], data[dataIndex + upnrho.qvqupb(10)], tailColorA, tailColorB);
            owner.oenmve(out pixels[pixelIndex], data[dataIndex], tailColorA, tailColorB);
          }
          // A partial group moves the pixel cursors by the pixels actually left, then sets counter
          // so the loop condition fails. A full group moves by qvqupb(10) and keeps going.
          if (counter < upnrho.qvqupb(10))
          {
            pixelIndex += counter;
            lowerIndex += counter;
            counter = upnrho.qvqupb(3);
          }
          else
          {
            pixelIndex += upnrho.qvqupb(10);
            lowerIndex += upnrho.qvqupb(10);
            counter -= upnrho.qvqupb(10);
          }
          // dataIndex always moves a full group's byte count, even after a partial group.
          dataIndex += upnrho.qvqupb(15);
        }
        // When the rows just handled were the last, the routine returns before advancing the
        // cursors past the image.
        if (rowCount <= upnrho.qvqupb(9))
          return;
        rowCount -= upnrho.qvqupb(9);
        pixelIndex += rowAdvance;
        lowerIndex += rowAdvance;
        dataIndex += dataStride;
      }
    }

    /// <summary>
    /// Writes one row per pass in groups of four pixels sharing a colorA/colorB pair. dataStride is
    /// used unscaled. When span has bits under the qvqupb(20) mask set, a tail group writes the
    /// leftover pixels chosen by that remainder. Rows repeat until the decremented rowCount reaches
    /// zero.
    /// </summary>
    private static void oenmwc(
      upnmya owner,
      int[] pixels,
      int pixelIndex,
      int pixelStep,
      int counter,
      int reserved,
      int span,
      int rowCount,
      byte[] data,
      int dataIndex,
      int dataStride)
    {
      int colorB = 0;
      int tailColorB = 0;
      // remainder is declared outside the row loop, so the tail machine's check can see the value
      // left by a previous row before this row's value is set.
      int remainder = 0;
      do
      {
        int halfSpan = span >> upnrho.qvqupb(9);
        counter = halfSpan;
        bool again;
        do
        {
          int colorA = data[dataIndex + upnrho.qvqupb(10)];
          // inner steps through the group's writes, with state switching between running a step
          // and advancing inner. The outer switch is matched after subtracting 87.
          int inner = upnmvr.tpuqkp(52);
          int state = 5;
          again = false;
          bool running = true;
          while (running)
          {
            state ^= upnrho.qvqupb(202);
            switch (state - 87)
            {
              case 0:
                state = 8;
                break;
              case 1:
                inner = upnmvr.tpuqkp(52);
                state = 5;
                break;
              case 2:
                {
                  bool handled = true;
                  switch (inner)
                  {
                    case -93:
                      pixelIndex += upnrho.qvqupb(10);
                      inner = -12;
                      break;
                    case -92:
                      owner.oenmve(out pixels[pixelIndex + upnrho.qvqupb(9)], data[dataIndex + upnrho.qvqupb(9)], colorA, colorB);
                      inner = -6;
                      break;
                    case -91:
                      colorB = data[dataIndex + upnrho.qvqupb(29)];
                      inner = -11;
                      break;
                    case -90:
                      // The group writes four pixels from data offsets 0, qvqupb(2), qvqupb(9) and
                      // qvqupb(20), and reads colorB from qvqupb(29).
                      owner.oenmve(out pixels[pixelIndex + upnrho.qvqupb(20)], data[dataIndex + upnrho.qvqupb(20)], colorA, colorB);
                      inner = -1;
                      break;
                    case -89:
                      inner = -5;
                      break;
                    case -88:
                      dataIndex += upnrho.qvqupb(73);
                      inner = upnmvr.tpuqkp(60);
                      break;
                    case -87:
                      owner.oenmve(out pixels[pixelIndex], data[dataIndex], colorA, colorB);
                      inner = -9;
                      break;
                    case -86:
                      // When counter reaches zero the group loop ends; otherwise the "again" case
                      // re-reads colorA for the next group.
                      if ((counter = counter - upnrho.qvqupb(2)) == 0)
                      {
                        running = false;
                        break;
                      }
                      inner = -16;
                      break;
                    case -85:
                      owner.oenmve(out pixels[pixelIndex + upnrho.qvqupb(2)], data[dataIndex + upnrho.qvqupb(2)], colorA, colorB);
                      inner = -8;
                      break;
                    case -84:
                      again = true;
                      running = false;
                      break;
                    default:
                      handled = false;
                      break;
                  }
                  if (!running)
                    break;
                  if (handled)
                  {
                    inner ^= upnrho.qvqupb(234);
                    state = upnrho.qvqupb(73);
                  }
                  else
                    state = upnrho.qvqupb(48);
                  break;
                }
              case 3:
                inner ^= upnrho.qvqupb(234);
                state = upnrho.qvqupb(73);
                break;
              default:
                state = upnrho.qvqupb(73);
                break;
            }
          }
        }
        while (again);
        if ((span & upnrho.qvqupb(20)) != 0)
        {
          int tailColorA = data[dataIndex + upnrho.qvqupb(10)];
          int step = upnoxw.ctosmp(84);
          bool writeSecond = false;
          bool inBlock = true;
          while (inBlock)
          {
            step ^= upnrho.qvqupb(201);
            switch (step)
            {
              case -81:
                // remainder is the number of leftover pixels this row, taken from span's low bits.
                remainder = span & upnrho.qvqupb(20);
                step = -29;
                break;
              case -80:
                tailColorB = data[dataIndex + upnrho.qvqupb(29)];
                step = upnmvr.tpuqkp(59);
                break;
              case -79:
                step = -32;
                break;
              case -78:
                // Any remainder other than the qvqupb(20) value leaves the block here, without
                // setting writeSecond.
                if (remainder != upnrho.qvqupb(20))
                {
                  inBlock = false;
                  break;
                }
                step = -30;
                break;
              case -77:
                writeSecond = true;
                inBlock = false;
                break;
              default:
                step = upnoxw.ctosmp(84);
                break;
            }
          }
          if (writeSecond)
            owner.oenmve(out pixels[pixelIndex + upnrho.qvqupb(9)], data[dataIndex + upnrho.qvqupb(9)], tailColorA, tailColorB);
          // Lower positions are written for larger remainders as well, so each leftover pixel is
          // written once, counting down to position zero.
          if (remainder == upnrho.qvqupb(20) || remainder == upnrho.qvqupb(9))
            owner.oenmve(out pixels[pixelIndex + upnrho.qvqupb(2)], data[dataIndex + upnrho.qvqupb(2)], tailColorA, tailColorB);
          if (remainder == upnrho.qvqupb(20) || remainder == upnrho.qvqupb(9) || remainder == upnrho.qvqupb(2))
            owner.oenmve(out pixels[pixelIndex], data[dataIndex], tailColorA, tailColorB);
          // pixelIndex moves only by the pixels written, while dataIndex moves a full group's
          // bytes.
          pixelIndex += remainder;
          dataIndex += upnrho.qvqupb(73);
        }
        pixelIndex += pixelStep;
        dataIndex += dataStride;
      }
      while ((rowCount = rowCount - upnrho.qvqupb(2)) != 0);
    }

    /// <summary>
    /// Writes one row per pass, one pixel per group. Each group reads colorA at offset qvqupb(2)
    /// and colorB at qvqupb(9), and writes pixels[pixelIndex] from data[dataIndex]. pixelIndex
    /// moves by qvqupb(2) and dataIndex by qvqupb(20) for each pixel. dataStride is multiplied by
    /// qvqupb(20) before the rows start.
    /// </summary>
    private static void oenmwd(
      upnmya owner,
      int[] pixels,
      int pixelIndex,
      int pixelStep,
      int counter,
      int reserved,
      int span,
      int rowCount,
      byte[] data,
      int dataIndex,
      int dataStride)
    {
      int colorB = 0;
      int scaledStride = dataStride * upnrho.qvqupb(20);
      dataStride = scaledStride;
      do
      {
        int savedSpan = span;
        counter = savedSpan;
        bool again;
        do
        {
          int colorA = data[dataIndex + upnrho.qvqupb(2)];
          int inner = upnmvr.tpuqkp(51);
          // selector is a second dispatch level inside case -85. It is XORed with qvqupb(207) each
          // time it is set, so the inner switch runs only when the result matches 93.
          int selector = upnrho.qvqupb(93);
          selector ^= upnrho.qvqupb(207);
          int state = upnmvr.tpuqkp(56);
          again = false;
          bool running = true;
          while (running)
          {
            state ^= upnrho.qvqupb(186);
            switch (state)
            {
              case -86:
                state = -2;
                break;
              case -85:
                switch (selector)
                {
                  case 93:
                    {
                      bool handled = true;
                      switch (inner)
                      {
                        case -92:
                          colorB = data[dataIndex + upnrho.qvqupb(9)];
                          inner = -4;
                          break;
                        case -91:
                          owner.oenmve(out pixels[pixelIndex], data[dataIndex], colorA, colorB);
                          inner = -15;
                          break;
                        case -90:
                          inner = -1;
                          break;
                        case -89:
                          // counter starts at span, so the group loop runs once per pixel until
                          // the decrement reaches zero.
                          if ((counter = counter - upnrho.qvqupb(2)) == 0)
                          {
                            running = false;
                            break;
                          }
                          inner = -13;
                          break;
                        case -88:
                          pixelIndex += upnrho.qvqupb(2);
                          inner = -16;
                          break;
                        case -87:
                          dataIndex += upnrho.qvqupb(20);
                          inner = -2;
                          break;
                        case -86:
                          again = true;
                          running = false;
                          break;
                        default:
                          handled = false;
                          break;
                      }
                      if (!running)
                        break;
                      // A handled step flips inner to the next step and routes back through state
                      // -7. An unhandled value rebuilds selector and state, which restarts the
                      // dispatch.
                      if (handled)
                      {
                        inner ^= upnrho.qvqupb(191);
                        selector = upnrho.qvqupb(3);
                        state = -7;
                      }
                      else
                      {
                        selector = 3;
                        selector ^= upnrho.qvqupb(207);
                        state = upnmvr.tpuqkp(56);
                      }
                      break;
                    }
                  case 94:
                    inner = upnmvr.tpuqkp(51);
                    selector = upnrho.qvqupb(93);
                    selector ^= upnrho.qvqupb(207);
                    state = upnmvr.tpuqkp(56);
                    break;
                  case 95:
                    selector = 2;
                    selector ^= upnrho.qvqupb(207);
                    state = upnmvr.tpuqkp(56);
                    break;
                  case 96:
                    inner ^= upnrho.qvqupb(191);
                    selector = upnrho.qvqupb(3);
                    state = -7;
                    break;
                  default:
                    state = -8;
                    break;
                }
                break;
              case -84:
                selector = upnrho.qvqupb(3);
                state = -7;
                break;
              case -83:
                selector ^= upnrho.qvqupb(207);
                state = upnmvr.tpuqkp(56);
                break;
              default:
                state = upnmvr.tpuqkp(56);
                break;
            }
          }
        }
        while (again);
        // The inner loop has already moved pixelIndex across the row; pixelStep adds only the gap
        // before the next row.
        pixelIndex += pixelStep;
        dataIndex += dataStride;
      }
      while ((rowCount = rowCount - upnrho.qvqupb(2)) != 0);
    }

    /// <summary>
    /// Writes row pairs with one pixel per row per group: the upper pixel comes from
    /// data[dataIndex] and the lower from the byte at qvqupb(2). Each group reads its own colorA
    /// and colorB. A second state machine moves all three cursors to the next pair. When rowCount
    /// ends equal to qvqupb(2), a final loop writes the last row through the upper cursor only.
    /// </summary>
    private static void oenmwe(
      upnmya owner,
      int[] pixels,
      int pixelIndex,
      int pixelStep,
      int counter,
      int reserved,
      int span,
      int rowCount,
      byte[] data,
      int dataIndex,
      int dataStride)
    {
      int colorB = 0;
      int tailColorB = 0;
      // Division before multiply, as in oenmvy, so the remainder of dataStride is dropped before
      // scaling.
      int scaledStride = dataStride / upnrho.qvqupb(9) * upnrho.qvqupb(10);
      dataStride = scaledStride;
      int lowerIndex = pixelIndex + span + pixelStep;
      while (rowCount >= upnrho.qvqupb(9))
      {
        int savedSpan = span;
        counter = savedSpan;
        bool again;
        do
        {
          int colorA = data[dataIndex + upnrho.qvqupb(9)];
          int state = upnrho.qvqupb(9);
          again = false;
          bool running = true;
          while (running)
          {
            state ^= upnrho.qvqupb(191);
            switch (state)
            {
              case 91:
                colorB = data[dataIndex + upnrho.qvqupb(20)];
                state = 57;
                break;
              case 92:
                dataIndex += upnrho.qvqupb(10);
                state = 6;
                break;
              case 93:
                owner.oenmve(out pixels[lowerIndex], data[dataIndex + upnrho.qvqupb(2)], colorA, colorB);
                state = 7;
                break;
              case 94:
                pixelIndex += upnrho.qvqupb(2);
                state = 56;
                break;
              case 95:
                // counter starts at the full span here, so the loop runs once per pixel column and
                // ends when the decrement hits zero.
                if ((counter = counter - upnrho.qvqupb(2)) == 0)
                {
                  running = false;
                  break;
                }
                state = upnrho.qvqupb(155);
                break;
              case 96:
                owner.oenmve(out pixels[pixelIndex], data[dataIndex], colorA, colorB);
                state = 4;
                break;
              case 97:
                lowerIndex += upnrho.qvqupb(2);
                state = 5;
                break;
              case 98:
                state = 59;
                break;
              case 99:
                again = true;
                running = false;
                break;
              default:
                state = upnrho.qvqupb(9);
                break;
            }
          }
        }
        while (again);
        // The upper cursor skips the lower row and the gaps, the same way the lower cursor is
        // moved in case 97 below.
        pixelIndex += pixelStep * upnrho.qvqupb(9) + span;
        int step = upnrho.qvqupb(165);
        bool inBlock = true;
        while (inBlock)
        {
          // This machine moves lowerIndex and dataIndex to the next row pair; case 98 ends it.
          step ^= upnrho.qvqupb(202);
          switch (step)
          {
            case 95:
              dataIndex += dataStride;
              step = 61;
              break;
            case 96:
              step = upnrho.qvqupb(161);
              break;
            case 97:
              lowerIndex += pixelStep * upnrho.qvqupb(9) + span;
              step = 0;
              break;
            case 98:
              inBlock = false;
              break;
            default:
              step = upnrho.qvqupb(165);
              break;
          }
        }
        rowCount -= upnrho.qvqupb(9);
      }
      // Only a remaining count equal to qvqupb(2) gets the single-row pass; other leftovers end
      // the routine.
      if (rowCount != upnrho.qvqupb(2))
        return;
      counter = span;
      bool repeat;
      do
      {
        // Each pass of the last-row loop reads tailColorA before the state machine. tailColorB is
        // updated inside the machine and keeps its previous value until that case runs.
        int tailColorA = data[dataIndex + upnrho.qvqupb(9)];
        int step = upnrho.qvqupb(3);
        repeat = false;
        bool inBlock = true;
        while (inBlock)
        {
          step ^= upnrho.qvqupb(189);
          switch (step)
          {
            case 84:
              owner.oenmve(out pixels[pixelIndex], data[dataIndex], tailColorA, tailColorB);
              step = 14;
              break;
            case 85:
              dataIndex += upnrho.qvqupb(10);
              step = upnrho.qvqupb(206);
              break;
            case 86:
              step = 1;
              break;
            case 87:
              tailColorB = data[dataIndex + upnrho.qvqupb(20)];
              step = 3;
              break;
            case 88:
              // A non-zero counter after the decrement continues the sequence toward the repeat
              // case; zero ends the last row and the routine.
              if ((counter = counter - upnrho.qvqupb(2)) != 0)
              {
                step = 13;
                break;
              }
              inBlock = false;
              break;
            case 89:
              pixelIndex += upnrho.qvqupb(2);
              step = 2;
              break;
            case 90:
              repeat = true;
              inBlock = false;
              break;
            default:
              step = upnrho.qvqupb(3);
              break;
          }
        }
      }
      while (repeat);
    }
  }
}
