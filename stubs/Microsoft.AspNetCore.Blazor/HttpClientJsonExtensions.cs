// Stand-in for the 2019 package Microsoft.AspNetCore.Blazor.HttpClient, which no registry serves:
// GetJsonAsync and PostJsonAsync, handed on to System.Net.Http.Json.
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace Microsoft.AspNetCore.Components
{
    public static class HttpClientJsonExtensions
    {
        public static Task<T> GetJsonAsync<T>(this HttpClient httpClient, string requestUri)
        {
            return httpClient.GetFromJsonAsync<T>(requestUri);
        }

        public static async Task<T> PostJsonAsync<T>(this HttpClient httpClient, string requestUri, object content)
        {
            var response = await httpClient.PostAsJsonAsync(requestUri, content);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<T>();
        }
    }
}
