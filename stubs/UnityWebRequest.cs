// A stand-in of Unity's UnityWebRequest: the members the scripts call, handing on to .NET's HttpClient.
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking;

public class DownloadHandler
{
    public string text;
}

public class UnityWebRequest
{
    public enum Result { InProgress, Success, ConnectionError, ProtocolError }

    static readonly HttpClient http = new();
    string url;
    public Result result;
    public DownloadHandler downloadHandler = new();

    public static UnityWebRequest Get(string url) => new UnityWebRequest { url = url };

    public void Dispose() => downloadHandler = null;

    public AsyncOperation SendWebRequest() => new AsyncOperation { task = Task.Run(Fetch) };

    async Task Fetch()
    {
        try
        {
            var response = await http.GetAsync(url);
            downloadHandler.text = await response.Content.ReadAsStringAsync();
            result = response.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
        }
        catch (HttpRequestException)
        {
            result = Result.ConnectionError;
        }
    }
}
