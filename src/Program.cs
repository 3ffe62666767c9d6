/*
 * Hosts four service types, each with a basic HTTP endpoint at a localhost address named after the
 * type, and keeps them open until Enter is pressed.
 */
using System;
using System.ServiceModel;

class Program
{
    static void Main()
    {
        foreach (var service in new[] { typeof(AuthenticationService), typeof(CollectorService), typeof(LicensingService), typeof(SettingService) })
        {
            var host = new ServiceHost(service, new Uri($"http://localhost:8080/{service.Name}.svc"));
            host.AddServiceEndpoint(service, new BasicHttpBinding(), "");
            host.Open();
        }
        Console.WriteLine("Serving; Enter stops.");
        Console.ReadLine();
    }
}
