using System;
using System.Xml;
using System.ComponentModel;
using C1.D2H.Sandcastle.Xml.Transforms;

namespace C1.D2H.Sandcastle.Xml.Transforms
{
	/// <summary>
	/// IXmlTransform which inside used groupwork of included IXmlTransform elements
	/// </summary>
	public class GroupXmlTransform : IXmlTransform
	{
		float _revCountTransforms;
		int _progressPercentage;
		IXmlTransform[] _xmlTransforms;

		/// <summary>
		/// Event handler to common progress from group of transforms
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">progress argument</param>
		private void OnTransform_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			int oldProgressPercentage = _progressPercentage;
			// Each child's 0–100 is scaled by 1/n. With two transforms, a child report of 50
			// becomes 25.
			_progressPercentage = (int)(_revCountTransforms * e.ProgressPercentage);
			if (_progressPercentage != oldProgressPercentage && ProgressChanged != null)
				ProgressChanged(this, new ProgressChangedEventArgs(_progressPercentage, null));
		}

		/// <summary>
		/// Transforms to be used in group work
		/// </summary>
		public IXmlTransform[] Transforms
		{
			get
			{
				if (_xmlTransforms == null)
					return null;
				// A copy is returned, so callers cannot change the internal array.
				return _xmlTransforms.Clone() as IXmlTransform[];
			}
			// Nulls are checked before the old transforms are detached, so a rejected value leaves
			// the current set intact. Setting null detaches everything. A duplicate entry
			// subscribes twice, but the second call sees no change and raises nothing.
			set
			{
				// check passed transforms
				// exception will be generated if value contains nulls
				if (value != null)
					foreach (IXmlTransform transform in value)
						if (transform == null)
							throw new ArgumentException();

				// remove event handler
				if (_xmlTransforms != null)
				{
					// remove event handler
					foreach (IXmlTransform transform in _xmlTransforms)
						transform.ProgressChanged -= OnTransform_ProgressChanged;

					// remove link to array
					_xmlTransforms = null;
				}

				// set new transform
				if (value != null)
				{
					// copy array to make it physically independent
					_xmlTransforms = value.Clone() as IXmlTransform[];

					// add event handler
					foreach (IXmlTransform transform in _xmlTransforms)
						transform.ProgressChanged += OnTransform_ProgressChanged;
				}
			}
		}

		/// <summary>
		/// Apply current transform
		/// </summary>
		/// <param name="xmlReflection">Current XmlDocument of reflections</param>
		public void Apply(XmlDocument xmlReflection)
		{
			// nothing to do
			if (_xmlTransforms == null || _xmlTransforms.Length == 0)
				return;

			// calculate progress count mulitplier
			_revCountTransforms = 1.0f / _xmlTransforms.Length;
			// Zeroing here lets the first child report of this run raise an event. A null or empty
			// set returns earlier without raising any event.
			_progressPercentage = 0;

			// apply all transforms
			foreach (IXmlTransform transform in _xmlTransforms)
				transform.Apply(xmlReflection);

			// reset progress
			_progressPercentage = 0;
		}

		/// <summary>
		/// Progress event
		/// </summary>
		public event ProgressChangedEventHandler ProgressChanged;
	}
}
