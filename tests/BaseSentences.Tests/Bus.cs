using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BaseSentences;
using SYRINEX.Commons;

/// <summary>
/// What the main program and the vehicle answer on the bus for a process run: ECU parameters,
/// ECU sessions (answered from a table of request -> response), step dialogs.
/// </summary>
static class Bus
{
    public static readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
    public static readonly List<string> Sent = new List<string>();
    public static readonly List<object[]> Dialogs = new List<object[]>();
    public static readonly List<object> ModifiedParameters = new List<object>();
    public static Func<object[], object> ShowDialog = d => System.Windows.Forms.DialogResult.OK;
    public static Func<List<byte>, List<byte>> SeedToKey = seed => null;

    static Bus()
    {
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        Mediator.Subscribe(EventStrings.SYRINEX_DataDefine_GetECUParameter, names =>
        {
            var reply = new Dictionary<string, Dictionary<string, string>>();
            foreach (string ecu in ((Dictionary<string, List<string>>)names).Keys)
                reply[ecu] = new Dictionary<string, string> { { "P2Client", "50" } };
            return reply;
        });
        Mediator.Subscribe(EventStrings.SYRINEX_DataDefine_ModifyECUParameter, p => ModifiedParameters.Add(p));
        Mediator.Subscribe(EventStrings.CommunicateControl_StartEcuSession, args =>
        {
            var list = (List<object>)args;
            string request = list[0] + ":" + Hex((List<byte>)list[1]);
            Sent.Add(request);
            string answer;
            if (!Answers.TryGetValue(request, out answer))
                return new ResponseDataStuct(Response_Status.Timeout, new List<byte>());
            var bytes = Bytes(answer);
            return new ResponseDataStuct(bytes[0] == 0x7F ? Response_Status.Negative : Response_Status.Positive, bytes);
        });
        Mediator.Subscribe(EventStrings.SYRINEX_ECUFUNCTION_ShowStepDialog, d => { Dialogs.Add((object[])d); return ShowDialog((object[])d); });
        Mediator.Subscribe(EventStrings.SYRINEX_EcuFunction_ShowName, x => "BCM ReadVin");
        Mediator.Subscribe(EventStrings.SYRINEX_DataDefine_CaculateKey, x =>
        {
            var sa = (SAStruct)x;
            List<byte> key = SeedToKey(sa.Seedvalue);
            sa.CaculateResult = key != null;
            sa.keyValue = key ?? new List<byte>();
        });
    }

    public static void Reset()
    {
        Answers.Clear();
        Sent.Clear();
        Dialogs.Clear();
        ModifiedParameters.Clear();
        ShowDialog = d => System.Windows.Forms.DialogResult.OK;
        SeedToKey = seed => null;
    }

    public static string Hex(IEnumerable<byte> data)
    {
        return string.Concat(data.Select(b => b.ToString("X2")));
    }

    public static List<byte> Bytes(string hex)
    {
        return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToList();
    }

    public static string Ascii(string text)
    {
        return Hex(Encoding.ASCII.GetBytes(text));
    }

    public static ExcuteControl Load(params string[] files)
    {
        var control = new ExcuteControl();
        if (!control.LoadXml(files.Select(f => Path.Combine(Environment.CurrentDirectory, "Data", f)).ToList(), ""))
            throw new InvalidOperationException("process not loaded: " + files[0]);
        return control;
    }
}
