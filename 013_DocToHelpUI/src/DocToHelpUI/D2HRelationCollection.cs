/*
 * Lists the relations of one topic, loaded from the related table by that topic's ID. Adding is
 * idempotent per target topic, and items created through binding get their owning topic before the
 * base class handles them.
 */
using System;

namespace DocToHelpUI
{
    public class D2HRelationCollection : D2HCollection<D2HRelation>
    {
        private D2HTopic _topic;

        public D2HRelationCollection(D2HTopic topic)
            : base(null)
        {
            if (topic == null)
            {
                throw new ArgumentNullException("topic");
            }
            this._topic = topic;
            // The base is given no project, so the project and table must be set here before Fill
            // runs.
            _project = topic.Project;
            _dt = (SmartDataTable)_project.Tables["related"];
            Fill("[topic]={0}", new object[] { _topic.ID }, true);
        }

        public D2HTopic Topic
        {
            get { return _topic; }
        }

        public D2HRelation Add(D2HTopic related)
        {
            // Returns the existing relation when this topic already links to the target, so no
            // duplicate row is created.
            D2HRelation rel = this.Find(related);
            if (rel == null)
            {
                SmartDataRow row = NewRow();
                rel = new D2HRelation(row);
                row["topic"] = _topic.ID;
                row["jump"] = related.ID;
                base.Add(rel);
            }
            return rel;
        }

        public bool Contains(D2HTopic related)
        {
            return (Find(related) != null);
        }

        public D2HRelation Find(D2HTopic related)
        {
            // A null target is rejected here, which also covers Add and Contains.
            if (related == null)
            {
                throw new ArgumentNullException("related");
            }
            return Find("[topic]={0} and [jump]={1}", new object[] { _topic.ID, related.ID });
        }

        public override D2HRelation FindByName(string name)
        {
            foreach (D2HRelation rel in this)
            {
                // Compares the ascii name of each relation's Topic (the topic column), not that of
                // its jump target.
                if ((rel.Topic != null) && rel.Topic.AsciiName == name)
                {
                    return rel;
                }
            }
            return null;
        }

        public void Clear()
        {
            ClearItems();
        }

        protected override void OnAddingNew(System.ComponentModel.AddingNewEventArgs e)
        {
            ((D2HRelation)e.NewObject).Topic = this._topic;
            base.OnAddingNew(e);
        }
    }
}
