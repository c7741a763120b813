/*
 * Writes a list of commands to the BCM and confirms each one by reading it back, reporting the
 * outcome through a ref status and a ref message. The list method connects to the BCM, unlocks it,
 * and sends each command whose characters 2–3 give a decimal index from 0 to 4. Any reply not
 * starting with "A0" counts as a failure. Only when no index was invalid or rejected does it query
 * each stored index and compare the stored payload with the reply. The connection is closed on
 * every exit path, and the single-command overload wraps its argument in a list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Units;

namespace VDS.Pages
{
  partial class RemoteMatchPage
  {
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    /// true if managed resources should be disposed; otherwise,
    /// false.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      // components is disposed only on a call from Dispose(), not from a finalizer.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private bool AddDisableActive(List<string> pResAddCmdLst, ref WrtRmtTran pWrtRmtTran, ref string pMessage)
    {
      Family family = null;

      try
      {
        family = GetFamilyByECUName("BCM");

        Connect(family);

        SecurityAccess(family, SecurityProperty_BP11, true);

        // Keyed by the raw two-character index text; holds only entries whose index failed to
        // parse or fell outside 0–4.
        Dictionary<string, bool> dicWrtRmtRslt = new Dictionary<string, bool>();

        // dicRmtTyp records, per index, whether every reply was accepted; dicResAddCmd keeps the
        // first command seen for each index so it can be read back.
        Dictionary<int, bool> dicRmtTyp = new Dictionary<int, bool>();
        Dictionary<int, string> dicResAddCmd = new Dictionary<int, string>();

        foreach (string resAddCmd in pResAddCmdLst)
        {
          if (string.IsNullOrEmpty(resAddCmd) || resAddCmd.Length < 4)
            continue;

          int rmtWrtIdx = 0;
          List<int> validRmtTyp = new List<int> { 0, 1, 2, 3, 4 };

          // Parsed as decimal: "0102..." gives index 2, while "0105..." or "010A..." is logged as
          // invalid and never sent.
          if (!int.TryParse(resAddCmd.Substring(2, 2), out rmtWrtIdx)
            || !validRmtTyp.Contains(rmtWrtIdx))
          {
            if (!dicWrtRmtRslt.Keys.Contains(resAddCmd.Substring(2, 2)))
            {
              dicWrtRmtRslt.Add(resAddCmd.Substring(2, 2), false);
            }

            continue;
          }

          // A duplicate index is still sent, but only its first command is kept for read-back.
          if (!dicResAddCmd.Keys.Contains(rmtWrtIdx))
          {
            dicResAddCmd.Add(rmtWrtIdx, resAddCmd);
          }

          GALBERAHexaResult result = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(
            family.Name,
            family.ActionEcu.Name,
            resAddCmd,
            true,
            false);

          string acceptedReplyPrefix = "A0";

          if (!result.hexaString.StartsWith(acceptedReplyPrefix))
          {
            pWrtRmtTran = WrtRmtTran.Wrt09End;
            // Overwrites an earlier true, so a single rejected reply fails the whole index.
            dicRmtTyp[rmtWrtIdx] = false;
            continue;
          }
          else
          {
            // Only adds an entry; it never resets a false left by an earlier rejected reply for
            // the same index.
            if (!dicRmtTyp.ContainsKey(rmtWrtIdx))
            {
              dicRmtTyp.Add(rmtWrtIdx, true);
            }
          }
        }

        // fail message display
        if (dicWrtRmtRslt.Any(p => p.Value.Equals(false)) || dicRmtTyp.Any(p => p.Value.Equals(false)))
        {
          StringBuilder sb = new StringBuilder();

          if (dicWrtRmtRslt.Values.Any(p => p.Equals(false)))
          {
            foreach (KeyValuePair<string, bool> item in dicWrtRmtRslt.Where(p => p.Value.Equals(false)))
            {
              sb.AppendLine(item.Key + VdsString.GetVdsString(429u));
            }
          }

          if (dicRmtTyp.Values.Any(p => p.Equals(false)))
          {
            foreach (KeyValuePair<int, bool> item in dicRmtTyp.Where(p => p.Value.Equals(false)))
            {
              // Indexes are shown one-based, so index 0 appears as 1.
              sb.AppendLine(VdsString.GetVdsString(334u) + (item.Key + 1).ToString());
            }
          }

          pMessage = sb.ToString();

          return false;
        }

        Dictionary<int, string> dicReadBack = new Dictionary<int, string>();
        // Read-back is reached only when every write was accepted; a mismatch or an empty query
        // reply records the index.
        if (dicResAddCmd.Keys.Count > 0)
        {
          foreach (KeyValuePair<int, string> item in dicResAddCmd)
          {
            if (!CheckReadBackRemote(family, item.Value, item.Key))
            {
              dicReadBack.Add(item.Key, item.Value);
            }
          }
        }

        if (dicReadBack.Count > 0)
        {
          StringBuilder sb = new StringBuilder();
          sb.AppendLine(VdsString.GetVdsString(2656u));

          foreach (KeyValuePair<int, string> correctData in dicReadBack)
          {
            // Shows the six characters at offset 26 of the command, or nothing when the command is
            // shorter than 34 characters.
            string msg = string.Format(
              "{0} [{1}：{2}]",
              VdsString.GetVdsString(334u),
              VdsString.GetVdsString(2579u),
              correctData.Value.Length >= 34 ? correctData.Value.Substring(26, 6) : string.Empty);

            sb.AppendLine(msg);
          }

          pMessage = sb.ToString();

          pWrtRmtTran = WrtRmtTran.RdAllRmt;
          return false;
        }
      }
      catch (NegativeResponseException nrex)
      {
        pWrtRmtTran = WrtRmtTran.Error7F;
        pMessage = nrex.Message;
        return false;
      }
      finally
      {
        // Also runs after both early returns and after the exception handler.
        Disconnect(family);
      }

      // Also reached when the list is empty or every entry was shorter than four characters.
      pWrtRmtTran = WrtRmtTran.Success;
      return true;
    }

    public bool CheckReadBackRemote(Family pFamily, string resAddCmd, int queryCode)
    {
      // Format X2 gives two uppercase hex digits, so queryCode 3 gives "0803".
      string cmdQueryRmt = string.Format("08{0:X2}", queryCode);

      string resQueryRmt = string.Empty;
      QueryRmtExcute(pFamily, cmdQueryRmt, out resQueryRmt);

      if (string.IsNullOrEmpty(resQueryRmt))
      {
        return false;
      }

      // Drops the first four characters of the command and compares the rest ordinally with the
      // reply, so "0102ABCD" matches only "ABCD".
      return resAddCmd.Remove(0, 4).Equals(resQueryRmt);
    }

    private bool AddDisableActive(string pResAddCmd, ref WrtRmtTran pWrtRmtTran, ref string pMessage)
    {
      List<string> resAddCmdLst = new List<string> { pResAddCmd };

      return AddDisableActive(resAddCmdLst, ref pWrtRmtTran, ref pMessage);
    }
  }
}
