using System;
namespace C1.D2H.XmlSource
{
    public enum Products
    { ActiveHelp,
        NetHelp,
        Web
    }

    public enum BuildTarget
    {
        Doc,
        Asp,
        Jsp,
        Php
    }
	/// <summary>
	/// True Help main interfaces for Plug-in documents.
	/// </summary>
	public class TrueHelpInterfaces
	{
		public TrueHelpInterfaces()
		{
		}
		/// <summary>
		/// Leaves the build-target callback null.
		/// </summary>
		public TrueHelpInterfaces(
				IntPtr trueHelpDocInstance, 
				AddScriptHandler addScriptMethod,
				GetScriptsHandler getScriptsMethod, 
				CreateStylesHandler createStylesMethod
			) : this(trueHelpDocInstance, addScriptMethod, getScriptsMethod, createStylesMethod, null)
		{}
		public TrueHelpInterfaces(
			IntPtr trueHelpDocInstance, 
			AddScriptHandler addScriptMethod,
			GetScriptsHandler getScriptsMethod, 
			CreateStylesHandler createStylesMethod,
            BuildTargetHandler buildTargetMethod
			)
		{
			this.TrueHelpDocInstance = trueHelpDocInstance;
			this.AddScriptMethod = addScriptMethod;
			this.GetScriptsMethod = getScriptsMethod;
			this.CreateStylesMethod = createStylesMethod;
            this.BuildTargetMethod = buildTargetMethod;
        }

		/// <summary>
		/// Script executor delegate.
		/// </summary>
		public delegate void AddScriptHandler(object trueHelpDoc, ScriptInfo scriptInfo);
		/// <summary>
		/// Returns all available scripts in the project.
		/// </summary>
		public delegate ScriptInfo[] GetScriptsHandler(object trueHelpDoc);
		/// <summary>
		/// Style generator delegate.
		/// </summary>
		public delegate void CreateStylesHandler(object trueHelpDoc, string[] styleNames);
        /// <summary>
        /// Returns current build target.
        /// </summary>
        public delegate Target BuildTargetHandler();

        /// <summary>
        /// AddScript method instance.
        /// </summary>
        public AddScriptHandler AddScriptMethod = null;
        /// <summary>
        /// CreateStyles method instance.
        /// </summary>
        public CreateStylesHandler CreateStylesMethod = null;
        /// <summary>
        /// GetScripts method instance.
        /// </summary>
        public GetScriptsHandler GetScriptsMethod = null;
        /// <summary>
        /// GetBuildTarget method instance.
        /// </summary>
        public BuildTargetHandler BuildTargetMethod = null;
        /// <summary>
        /// TrueHelp document Object instance.
        /// </summary>
        public IntPtr TrueHelpDocInstance = IntPtr.Zero;

        /// <summary>
        /// Pairs the product with the page language of a build.
        /// </summary>
        public struct Target
        {
            public Products TargetProduct;
            public BuildTarget TargetLanguage;
        }

	}
}
