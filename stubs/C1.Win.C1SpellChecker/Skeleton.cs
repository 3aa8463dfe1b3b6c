using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace C1.Win.C1SpellChecker
{
	public class C1SpellChecker : Component, ISupportInitialize { public C1SpellChecker(IContainer c) {} public C1SpellChecker() {} public void BeginInit(){} public void EndInit(){} }
	[Flags] public enum IgnoreOptions { None=0, HtmlTags=1, UpperCase=2, MixedCase=4, WordsWithNumbers=8, Urls=16 }
	public interface ISpellCheckableEditor { }
}
namespace C1.Win.C1SpellChecker.Core { class _Ph { } }
