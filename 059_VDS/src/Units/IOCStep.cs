namespace VDS.Units
{
    /// <summary>
    /// One step of an IO control (IOControl.IOCSteps): the middleware command it runs (Name), the
    /// value it sets and the label the adjuster shows for it.
    /// </summary>
    public class IOCStep
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Label { get; set; }
    }
}
