/*
 * Tests that the project-file hook rewrites a generated csproj. The hlapi runtime reference is
 * renamed and its Project element set to the new name. The analyzer's HintPath is replaced by a
 * ReferencePath to the code-fixes dll. A project without the reference comes back as the same
 * string instance.
 */
using NUnit.Framework;
using Unity.Networking.Editor;

class RoslynAnalyzerFixTests
{
    /// <summary>
    /// {0} is literal text, not a format slot; the third test replaces it to build its expected
    /// output.
    /// </summary>
    const string Reference = @"<ItemGroup><Reference Include=""com.unity.multiplayer-hlapi.Runtime""><HintPath>com.unity.multiplayer-hlapi.Runtime.dll</HintPath><Project>{0}</Project></Reference></ItemGroup>";
    const string Analyzer = @"<ItemGroup><Analyzer Include=""com.unity.multiplayer-hlapi.Editor""><HintPath>Editor.dll</HintPath></Analyzer></ItemGroup>";
    const string CodeFixes = "CodeGenerator/bin~/netstandard2.0/Unity.Networking.Analyzer.CodeFixes.dll";

    /// <summary>
    /// Both inputs and expectations go through this wrapper, so they share the same prefix and
    /// suffix.
    /// </summary>
    static string Project(string items)
    {
        return @"<Project ToolsVersion=""4.0"" xmlns=""http://schemas.microsoft.com/developer/msbuild/2003"">" + items + "</Project>";
    }

    [Test]
    public void TheHlapiReferenceIsRenamedAndTheAnalyzerPointedAtTheCodeFixes()
    {
        string result = RoslynAnalyzerFix.OnGeneratedCSProject("a.csproj", Project(Reference + Analyzer));

        StringAssert.Contains(@"<Reference Include=""Unity.Networking.Analyzer.Runtime""><HintPath>com.unity.multiplayer-hlapi.Runtime.dll</HintPath><Project>Unity.Networking.Analyzer.Runtime</Project></Reference>", result);
        StringAssert.Contains(@"<Analyzer Include=""com.unity.multiplayer-hlapi.Editor""><ReferencePath>", result);
        StringAssert.Contains(CodeFixes + "</ReferencePath></Analyzer>", result);
        StringAssert.DoesNotContain("Editor.dll", result);
    }

    [Test]
    public void AProjectWithoutTheHlapiReferenceComesBackUnchanged()
    {
        string content = Project(Analyzer);

        // AreSame checks reference identity, so the hook must return the input object itself, not
        // an equal copy.
        Assert.AreSame(content, RoslynAnalyzerFix.OnGeneratedCSProject("a.csproj", content));
    }

    [Test]
    public void WithoutTheAnalyzerEntryOnlyTheReferenceIsRenamed()
    {
        string result = RoslynAnalyzerFix.OnGeneratedCSProject("a.csproj", Project(Reference));

        // The search string includes the closing quote, so only the Include attribute is renamed;
        // the HintPath keeps the old dll name.
        Assert.AreEqual(Project(Reference.Replace("com.unity.multiplayer-hlapi.Runtime\"", "Unity.Networking.Analyzer.Runtime\"").Replace("{0}", "Unity.Networking.Analyzer.Runtime")), result);
    }
}
