/*
 * Releases DocToHelp COM automation objects. Each typed Release method takes the caller's variable
 * by reference, returns at once when it is null, otherwise passes it to ReleaseObject and then
 * sets the caller's variable to null. ReleaseObject decrements the runtime callable wrapper's
 * reference count through Marshal.ReleaseComObject and discards any exception that call throws.
 */
using System;

namespace C1.Util
{
	internal class Com
	{
		/// <summary>
		/// Because the parameter is passed by ref, the caller's own field or local is cleared, not
		/// just a copy, so calling this twice on the same variable is harmless: the second call
		/// sees null and returns.
		/// </summary>
		public static void ReleaseApplication( ref DocToHelp.Application application )
		{
			if( application == null ) return;
			ReleaseObject( application );
			// Nulling happens after ReleaseObject so the object is still reachable for the
			// release; afterwards the caller holds no reference to the released wrapper.
			application = null;
		}

		public static void ReleaseProject( ref DocToHelp.Project project )
		{
			if( project == null ) return;
			ReleaseObject( project );
			project = null;
		}

		public static void ReleaseTarget( ref DocToHelp.HelpTarget target )
		{
			if( target == null ) return;
			ReleaseObject( target );
			target = null;
		}

		public static void ReleaseDocument( ref DocToHelp.Document document )
		{
			if( document == null ) return;
			ReleaseObject( document );
			document = null;
		}

		public static void ReleaseDocuments( ref DocToHelp.Documents documents )
		{
			if( documents == null ) return;
			ReleaseObject( documents );
			documents = null;
		}

		public static void ReleaseLink( ref DocToHelp.Link link )
		{
			if( link == null ) return;
			ReleaseObject( link );
			link = null;
		}

		public static void ReleaseStyle( ref DocToHelp.Style style )
		{
			if( style == null ) return;
			ReleaseObject( style );
			style = null;
		}

		public static void ReleaseTopic( ref DocToHelp.Topic topic )
		{
			if( topic == null ) return;
			ReleaseObject( topic );
			topic = null;
		}

		public static void ReleaseTopics( ref DocToHelp.Topics topics )
		{
			if( topics == null ) return;
			ReleaseObject( topics );
			topics = null;
		}

		public static void ReleaseGroup( ref DocToHelp.Group group )
		{
			if( group == null ) return;
			ReleaseObject( group );
			group = null;
		}

		public static void ReleaseKeyword( ref DocToHelp.Keyword keyword )
		{
			if( keyword == null ) return;
			ReleaseObject( keyword );
			keyword = null;
		}

		public static void ReleaseAttribute( ref DocToHelp.Attribute attribute )
		{
			if( attribute == null ) return;
			ReleaseObject( attribute );
			attribute = null;
		}

		public static void ReleaseTargets( ref DocToHelp.HelpTargets targets )
		{
			if( targets == null ) return;
			ReleaseObject( targets );
			targets = null;
		}

		public static void ReleaseGroups( ref DocToHelp.Groups groups )
		{
			if( groups == null ) return;
			ReleaseObject( groups );
			groups = null;
		}

		public static void ReleaseKeywords( ref DocToHelp.Keywords keywords )
		{
			if( keywords == null ) return;
			ReleaseObject( keywords );
			keywords = null;
		}

		public static void ReleaseStyles( ref DocToHelp.Styles styles )
		{
			if( styles == null ) return;
			ReleaseObject( styles );
			styles = null;
		}
		
		public static void ReleaseAttributes( ref DocToHelp.Attributes attributes )
		{
			if( attributes == null ) return;
			ReleaseObject( attributes );
			attributes = null;
		}

		public static void ReleaseTocNode( ref DocToHelp.TocNode tocNode )
		{
			if( tocNode == null ) return;
			ReleaseObject( tocNode );
			tocNode = null;
		}
    	
		public static void ReleaseVariables( ref DocToHelp.Variables variables )
		{
			if( variables == null ) return;
			ReleaseObject( variables );
			variables = null;
		}
    	
		public static void ReleaseVariable( ref DocToHelp.Variable variable )
		{
			if( variable == null ) return;
			ReleaseObject( variable );
			variable = null;
		}
        
		public static void ReleaseRichTextVariables( ref DocToHelp.RichTextVariables variables )
		{
			if( variables == null ) return;
			ReleaseObject( variables );
			variables = null;
		}

		/// <summary>
		/// Takes any object, so it can also be called directly for DocToHelp types that have no
		/// typed wrapper above; unlike those wrappers it does not clear the caller's variable.
		/// </summary>
		public static void ReleaseObject( object obj )
		{
			try
			{
				// ReleaseComObject throws for objects that are not COM wrappers, and the empty
				// catch turns that and any other failure into a silent no-op.
				System.Runtime.InteropServices.Marshal.ReleaseComObject( obj );
			}
			catch{}
		}
	}
}
