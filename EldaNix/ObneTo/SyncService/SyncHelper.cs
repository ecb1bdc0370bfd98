/*
 * Moves student records between the local app and a web API as JSON. UploadStudentsAsync posts the
 * whole list to the sync endpoint and reports only whether the status code was a success.
 * DownloadUpdatedStudentsAsync fetches records changed since an optional time and deserializes
 * them into the caller's type. Both share one HttpClient with a 60-second timeout, write errors to
 * the console, and return false or an empty list instead of throwing.
 */
using System;

using System.Net.Http;

using System.Text;

using System.Threading.Tasks;

using Newtonsoft.Json;



namespace ObneTo.SyncService

{

    public static class SyncHelper

    {

        // ✅ Initialize once with timeout & reusable client

        private static readonly HttpClient _client = new HttpClient

        {

            Timeout = TimeSpan.FromSeconds(60)

        };



        // Default API base

        private const string ApiBaseUrl = "https://localhost:5001/api/students";



        // 🔹 Upload Students (Offline → Cloud)

        public static async Task<bool> UploadStudentsAsync(System.Collections.Generic.List<object> students)

        {

            try

            {

                string json = JsonConvert.SerializeObject(students);

                var content = new StringContent(json, Encoding.UTF8, "application/json");



                var response = await _client.PostAsync("https://localhost:5001/api/students/sync", content);

                return response.IsSuccessStatusCode;

            }

            catch (Exception ex)

            {

                Console.WriteLine("❌ UploadStudentsAsync: " + ex.Message);

                return false;

            }

        }



        // 🔹 Download Updated Students (Cloud → Offline)

        public static async Task<System.Collections.Generic.List<T>> DownloadUpdatedStudentsAsync<T>(DateTime? since = null)

        {

            try

            {

                string url = ApiBaseUrl + "/updated";

                // The round-trip "o" format keeps the full date and time, including fractional
                // seconds and any offset or UTC marker.
                if (since.HasValue)

                    url += $"?since={since.Value:o}";



                var response = await _client.GetStringAsync(url);

                var data = JsonConvert.DeserializeObject<System.Collections.Generic.List<T>>(response);



                // A JSON null body gives an empty list, the same result as a failed request, so
                // callers cannot tell the two apart.
                return data ?? new System.Collections.Generic.List<T>();

            }

            catch (Exception ex)

            {

                Console.WriteLine("❌ DownloadUpdatedStudentsAsync: " + ex.Message);

                return new System.Collections.Generic.List<T>();

            }

        }

    }

}
