/*
 * Keeps a document's topic list in step with each topic's Document property. OnTopicChangeDocument
 * adds a topic and subscribes to its DocumentChanged event when the topic points at this document.
 * It removes the topic and unsubscribes when the topic points elsewhere, and later changes arrive
 * through the handler. Topics returns a D2HObjectCollection built over that list in the
 * constructor.
 */
using System;
using System.Collections;

namespace C1.D2H.XmlSource.Import.DOM
{
    public class D2HDocument : D2HObject
    {
        private D2HObjectCollection _topicsWrap;
        private string _name;
        private ArrayList _topics = new ArrayList();


        public D2HDocument(string name)
        {
            this._name = name;
            this._topicsWrap = new D2HObjectCollection(this._topics);
        }
        
        private void OnTopic_DocumentChanged(object sender, System.EventArgs e)
        {
            this.OnTopicChangeDocument(sender as D2HTopic);
        }


        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        

        public D2HObjectCollection Topics
        {
            get
            {
                return this._topicsWrap;
            }
        }

        
        internal void OnTopicChangeDocument(D2HTopic topic)
        {
            if (topic == null)
            {
                return;
            }
            bool contained = this._topics.Contains(topic);
            if (object.ReferenceEquals(topic.Document, this))
            {
                // The Contains check keeps a topic from being added or subscribed twice, which
                // would cause duplicate handler calls.
                if (contained)
                {
                    return;
                }
                this._topics.Add(topic);
                topic.DocumentChanged += new EventHandler(this.OnTopic_DocumentChanged);
            }
            else
            {
                if (!contained)
                {
                    return;
                }
                this._topics.Remove(topic);
                // The -= works with a new delegate instance because delegates compare equal by
                // target and method.
                topic.DocumentChanged -= new EventHandler(this.OnTopic_DocumentChanged);
            }
        }
    }
}
