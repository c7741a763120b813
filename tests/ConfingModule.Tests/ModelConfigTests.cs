using System;
using ConfingModule;
using Xunit;

public class ModelConfigTests
{
    [Fact]
    public void BuildsStepsByNodeNameFromTheirAssemblies()
    {
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        Assert.True(ModelConfig.InitialModule());
        ModelConfig.Identifier = "K1";
        ModelConfig.XmlNodeName = "Node";

        object ifStep = ModelConfig.BuildStepByNodeName("if");
        object configuration = ModelConfig.BuildStepByNodeName("ConfigurationStep");

        Assert.Equal("BaseSentences.IfStep", ifStep.GetType().FullName);
        Assert.Equal("K1", ((BaseSentences.Step)ifStep).Keyword);
        Assert.Equal("SYRINEX.ProcessEcuConfiguration.ConfigurationStep", configuration.GetType().FullName);
        Assert.Null(ModelConfig.BuildStepByNodeName("NoSuchStep"));
    }
}
