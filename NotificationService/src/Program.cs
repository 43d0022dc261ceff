/*
 * Creates one service instance, calls Initialize on it, then runs its two notification steps in
 * sequence.
 */
namespace NotificationService
{
  class Program
  {
    static void Main(string[] args)
    {
      RenreLin.Service.NotificationService service = new RenreLin.Service.NotificationService();
      service.Initialize();
      service.ProcessOnCompleteNotifications();
      service.SendStoreNotifications();
    }
  }
}
