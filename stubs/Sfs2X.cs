// A stand-in for the SmartFoxServer client and its server, with only the members the scripts call.
// Every SmartFox that connected in this process is in one room; a public message reaches each of
// them, the sender too, and waits in its queue until ProcessEvents.
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Sfs2X
{
    public class SmartFox
    {
        static readonly List<SmartFox> members = new();
        static readonly Room room = new Room { Id = 1 };
        readonly Dictionary<string, EventListenerDelegate> listeners = new();
        readonly Queue<BaseEvent> events = new();

        public void AddEventListener(string eventType, EventListenerDelegate listener) =>
            listeners[eventType] = listeners.GetValueOrDefault(eventType) + listener;

        public void Connect(string host, int port) => members.Add(this);

        public void Send(PublicMessageRequest request)
        {
            foreach (var member in members)
                member.events.Enqueue(new BaseEvent(SFSEvent.PUBLIC_MESSAGE, new Dictionary<string, object> { ["message"] = request.message, ["data"] = request.data, ["room"] = room }));
        }

        public void ProcessEvents()
        {
            while (events.TryDequeue(out var e))
                if (listeners.TryGetValue(e.Type, out var listener)) listener(e);
        }
    }
}

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        public string Type { get; }
        public IDictionary<string, object> Params { get; }
        public BaseEvent(string type, IDictionary<string, object> args) { Type = type; Params = args; }
    }

    public static class SFSEvent
    {
        public const string PUBLIC_MESSAGE = "publicMessage";
    }
}

namespace Sfs2X.Entities
{
    public class Room
    {
        public int Id { get; set; }
    }
}

namespace Sfs2X.Requests
{
    public class PublicMessageRequest
    {
        internal readonly string message;
        internal readonly ISFSObject data;
        public PublicMessageRequest(string message, ISFSObject data) { this.message = message; this.data = data; }
    }
}

namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
        int GetInt(string key);
        float GetFloat(string key);
        bool GetBool(string key);
    }

    public class SFSObject : ISFSObject
    {
        readonly Dictionary<string, object> values = new();
        public void PutInt(string key, int value) => values[key] = value;
        public void PutFloat(string key, float value) => values[key] = value;
        public void PutBool(string key, bool value) => values[key] = value;
        public void PutUtfString(string key, string value) => values[key] = value;
        public int GetInt(string key) => (int)values[key];
        public float GetFloat(string key) => (float)values[key];
        public bool GetBool(string key) => (bool)values[key];
        public override string ToString() => string.Join(" ", values.Select(v => v.Key + "=" + v.Value));
    }
}
