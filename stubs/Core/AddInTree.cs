// Stand-in for ICSharpCode.Core's add-in tree, which no package registry serves. It reads .addin
// files in ICSharpCode.Core's format: <Runtime><Import assembly> with <ConditionEvaluator name class>,
// and <Path name> holding codons (<MenuItem>, <ToolbarItem>) that <Condition name action> may wrap.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace ICSharpCode.Core
{
	public interface IConditionEvaluator
	{
		bool IsValid(object caller, Condition condition);
	}

	public enum ConditionFailedAction
	{
		Disable,
		Exclude
	}

	public class Condition
	{
		public string Name { get; private set; }
		public ConditionFailedAction Action { get; private set; }

		internal Condition(XmlElement element)
		{
			Name = element.GetAttribute("name");
			Action = element.GetAttribute("action") == "Exclude" ? ConditionFailedAction.Exclude : ConditionFailedAction.Disable;
		}

		internal bool IsValid(object caller)
		{
			return AddInTree.ConditionEvaluators[Name].IsValid(caller, this);
		}
	}

	/// <summary>
	/// A command that a menu or toolbar item creates when it is clicked; Owner is the control the
	/// item was built for.
	/// </summary>
	public abstract class AbstractCommand
	{
		public object Owner { get; set; }
		public abstract void Run();
	}

	/// <summary>
	/// One element under a path: its kind (MenuItem, ToolbarItem), attributes, the conditions
	/// around it, and the path of the codons nested in it.
	/// </summary>
	internal class Codon
	{
		public readonly string Name, Label, ClassName, SubPath;
		public readonly Condition[] Conditions;

		public Codon(XmlElement element, string path, Condition[] conditions)
		{
			Name = element.Name;
			Label = element.GetAttribute("label");
			ClassName = element.GetAttribute("class");
			SubPath = path + "/" + element.GetAttribute("id");
			Conditions = conditions;
		}
	}

	public static class AddInTree
	{
		static readonly Dictionary<string, List<Codon>> paths = new Dictionary<string, List<Codon>>();
		static readonly List<Assembly> assemblies = new List<Assembly>();
		internal static readonly Dictionary<string, IConditionEvaluator> ConditionEvaluators = new Dictionary<string, IConditionEvaluator>();
		internal static readonly List<string> Directories = new List<string>();

		/// <summary>
		/// Reads an .addin file: loads the assemblies it imports, registers its condition
		/// evaluators and adds its codons to the tree.
		/// </summary>
		public static void Load(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);
			string directory = Path.GetDirectoryName(Path.GetFullPath(fileName));
			Directories.Add(directory);
			foreach (XmlElement import in doc.SelectNodes("/AddIn/Runtime/Import"))
			{
				string file = Path.Combine(directory, import.GetAttribute("assembly"));
				// An assembly that the host already references is used as it is, so its static
				// state is not duplicated.
				Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == Path.GetFileNameWithoutExtension(file)) ?? Assembly.LoadFrom(file);
				assemblies.Add(assembly);
				foreach (XmlElement evaluator in import.SelectNodes("ConditionEvaluator"))
				{
					ConditionEvaluators[evaluator.GetAttribute("name")] = (IConditionEvaluator)CreateObject(evaluator.GetAttribute("class"));
				}
			}
			foreach (XmlElement path in doc.SelectNodes("/AddIn/Path"))
			{
				AddCodons(path, path.GetAttribute("name"), new Condition[0]);
			}
		}

		static void AddCodons(XmlElement parent, string path, Condition[] conditions)
		{
			GetCodons(path);
			foreach (XmlElement element in parent.ChildNodes.OfType<XmlElement>())
			{
				if (element.Name == "Condition")
				{
					AddCodons(element, path, conditions.Concat(new Condition[] { new Condition(element) }).ToArray());
				}
				else
				{
					Codon codon = new Codon(element, path, conditions);
					paths[path].Add(codon);
					AddCodons(element, codon.SubPath, new Condition[0]);
				}
			}
		}

		public static bool ExistsTreeNode(string path)
		{
			return paths.Keys.Any(p => p == path || p.StartsWith(path + "/"));
		}

		internal static List<Codon> GetCodons(string path)
		{
			if (!paths.ContainsKey(path))
			{
				paths[path] = new List<Codon>();
			}
			return paths[path];
		}

		/// <summary>The full paths of the nodes one level below path, in the order they were read.</summary>
		internal static IEnumerable<string> GetChildPaths(string path)
		{
			return paths.Keys.Where(p => p.StartsWith(path + "/") && p.IndexOf('/', path.Length + 1) < 0).ToList();
		}

		internal static object CreateObject(string className)
		{
			return assemblies.Select(a => a.GetType(className)).First(t => t != null).GetConstructor(Type.EmptyTypes).Invoke(null);
		}
	}
}
