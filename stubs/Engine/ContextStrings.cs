// Stand-in for the build engine's Help 2.0 context strings (015 DocToHelp.Project: GetSiblings, GetSiblingsEx,
// AddSibling, AttachTopic, ClearTopic, ClearContextTree), which 006's context string editors call. The tree is kept
// as the project's extender value 'contexttree' (its full dotted paths, ';'-separated); the strings attached to a
// topic are the topic's extender value 'ContextString', which the main program's topic properties show.
using System;
using System.Collections.Generic;
using System.Data;

namespace DocToHelp.Engine
{
	public partial class Project
	{
		const string ContextTree = "contexttree", ContextString = "ContextString";

		/// <summary>
		/// The names of the contexts under context ("" for the top level), ';'-separated.
		/// </summary>
		public string GetSiblings(string context)
		{
			return string.Join(";", Children(context).ConvertAll(delegate(string path) { return Leaf(path); }).ToArray());
		}

		/// <summary>
		/// As GetSiblings, each name followed by '!' and the id of the topic it is attached to (-1 for none).
		/// </summary>
		public string GetSiblingsEx(string context)
		{
			return string.Join(";", Children(context).ConvertAll(delegate(string path) { return Leaf(path) + "!" + AttachedTopic(path); }).ToArray());
		}

		public void AddSibling(string name, string parent, int topic)
		{
			string path = string.IsNullOrEmpty(parent) ? name : parent + "." + name;
			List<string> tree = Tree();
			if (!tree.Exists(delegate(string p) { return string.Compare(p, path, true) == 0; }))
			{
				tree.Add(path);
				SetExtender("project", -1, ContextTree, string.Join(";", tree.ToArray()));
			}
			if (topic != -1)
				AttachTopic(path, topic);
		}

		/// <summary>
		/// 0 when attached, 1 when the context is not in the tree, 2 when another topic has it.
		/// </summary>
		public int AttachTopic(string contextName, int topic)
		{
			if (!Tree().Exists(delegate(string p) { return string.Compare(p, contextName, true) == 0; }))
				return 1;
			int attached = AttachedTopic(contextName);
			if (attached == topic)
				return 0;
			if (attached != -1)
				return 2;
			List<string> strings = Strings(topic);
			strings.Add(contextName);
			SetExtender("topics", topic, ContextString, string.Join(";", strings.ToArray()));
			return 0;
		}

		public void ClearTopic(int topic)
		{
			SetExtender("topics", topic, ContextString, null);
		}

		public void ClearContextTree()
		{
			Execute("DELETE FROM [extender] WHERE ([table]='project' AND [name]=?) OR ([table]='topics' AND [name]=?)", ContextTree, ContextString);
		}

		List<string> Tree()
		{
			return Split(Extender("project", -1, ContextTree));
		}

		List<string> Children(string context)
		{
			return Tree().FindAll(delegate(string path)
			{
				int dot = path.LastIndexOf('.');
				return string.Compare(dot < 0 ? string.Empty : path.Substring(0, dot), context ?? string.Empty, true) == 0;
			});
		}

		static string Leaf(string path)
		{
			return path.Substring(path.LastIndexOf('.') + 1);
		}

		List<string> Strings(int topic)
		{
			return Split(Extender("topics", topic, ContextString));
		}

		int AttachedTopic(string path)
		{
			foreach (DataRow row in Query("SELECT [id], [value] FROM [extender] WHERE [table]='topics' AND [name]=?", ContextString).Rows)
				if (Split(Text(row[1])).Exists(delegate(string p) { return string.Compare(p, path, true) == 0; }))
					return Int(row[0]);
			return -1;
		}

		static List<string> Split(string value)
		{
			return new List<string>(value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
		}

		string Extender(string table, int id, string name)
		{
			return Text(Scalar("SELECT [value] FROM [extender] WHERE [table]=? AND [id]=? AND [name]=? AND [target]=0", table, id, name));
		}

		/// <summary>
		/// Sets an extender value (null or empty: removes it).
		/// </summary>
		void SetExtender(string table, int id, string name, string value)
		{
			Execute("DELETE FROM [extender] WHERE [table]=? AND [id]=? AND [name]=? AND [target]=0", table, id, name);
			if (!string.IsNullOrEmpty(value))
				Execute("INSERT INTO [extender] ([id], [table], [name], [value], [target]) VALUES (?, ?, ?, ?, 0)", id, table, name, value);
		}
	}
}
