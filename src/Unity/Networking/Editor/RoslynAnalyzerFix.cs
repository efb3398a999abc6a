/*
 * Rewrites the text of a generated C# project file when it mentions the multiplayer HLAPI runtime
 * DLL. It parses the XML, renames the matching Reference item and its second child to the analyzer
 * runtime, and swaps the first child of the matching Analyzer item for a ReferencePath to a
 * code-fixes DLL. A missing node ends the method early.
 */
using System;
using System.IO;
using System.Xml;
using UnityEditor;

namespace Unity.Networking.Editor
{
    // Patches the generated .csproj file and converts a HLAPI DLL reference to a reference to the Roslyn analyzer project.
    public class RoslynAnalyzerFix : AssetPostprocessor
    {
        public static string OnGeneratedCSProject(string path, string content)
        {
            // A plain text check avoids parsing projects that never mention the DLL.
            if (content.Contains("com.unity.multiplayer-hlapi.Runtime.dll") == false)
            {
                return content;
            }

            var document = new XmlDocument();
            // A null resolver stops LoadXml from fetching external resources such as DTDs.
            document.XmlResolver = null;
            document.LoadXml(content);
            XmlNamespaceManager xmlnsm = new XmlNamespaceManager(document.NameTable);
            // XPath cannot match default-namespace elements without a prefix, so "csls" is bound
            // to the root element's namespace.
            xmlnsm.AddNamespace("csls", document.DocumentElement.NamespaceURI);

            XmlNode RoslynAnalyzerRefNode = document.SelectSingleNode("//csls:Project[@ToolsVersion]/csls:ItemGroup/csls:Reference[@Include='com.unity.multiplayer-hlapi.Runtime']", xmlnsm);
            // The second child is rewritten below, so at least two children are required;
            // otherwise the unparsed content is returned.
            if (RoslynAnalyzerRefNode == null || RoslynAnalyzerRefNode.FirstChild == null || RoslynAnalyzerRefNode.FirstChild.NextSibling == null)
            {
                return content;
            }
            XmlNode RoslynAnalyzerRefProjNode = RoslynAnalyzerRefNode.FirstChild.NextSibling;
            RoslynAnalyzerRefProjNode.InnerText = "Unity.Networking.Analyzer.Runtime";
            // This overwrites the first attribute, which renames the item when Include is its only
            // attribute.
            RoslynAnalyzerRefNode.Attributes.Item(0).Value = "Unity.Networking.Analyzer.Runtime";

            XmlNode roslynAnalyserFileParent = document.SelectSingleNode("//csls:Project[@ToolsVersion]/csls:ItemGroup/csls:Analyzer[@Include='com.unity.multiplayer-hlapi.Editor']", xmlnsm);
            if (roslynAnalyserFileParent == null)
            {
                // The Reference rename is kept even without an Analyzer item.
                return document.OuterXml;
            }
            XmlNode roslynAnalyserFileChild = roslynAnalyserFileParent.FirstChild;
            if (roslynAnalyserFileChild != null)
            {
                roslynAnalyserFileParent.RemoveChild(roslynAnalyserFileChild);
            }

            // Fixup `Analyzer` reference - must point to local `netstandard` version for it to load.
            var codegenReference = document.CreateElement("ReferencePath", document.DocumentElement.NamespaceURI);
            // GetFullPath(".") resolves against the editor process's working directory.
            codegenReference.InnerText = Path.Combine(Path.GetFullPath("."), "CodeGenerator/bin~/netstandard2.0/Unity.Networking.Analyzer.CodeFixes.dll");

            roslynAnalyserFileParent.AppendChild(codegenReference);

            return document.OuterXml;
        }
    }
}
