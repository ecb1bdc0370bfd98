/*
 * Decides whether this machine may run by checking its newest SubscriptionInfo row, found by the
 * id from MachineHelper. The checks run in order, and the first that fails returns false with its
 * reason in message: no row, IsActive not 1, expiry before today, or a last-checked date later
 * than today. On success, LastCheckedDate is set to today, which is the value the date check
 * compares against next time. Any exception, including a date that cannot be parsed, returns false
 * with the error text.
 */
using System;

using System.Data.SQLite;

using EldaNix.Helpers;



public static class SubscriptionHelper

{

    public static bool IsSubscriptionValid(out string message)

    {

        message = "Subscription not activated.";



        try

        {

            using (var conn = DatabaseHelper.GetConnection())

            {

                conn.Open();

                // busy_timeout makes SQLite wait up to 3000 ms for a lock held by another
                // connection before failing.
                using (var cmdBusy = new SQLiteCommand("PRAGMA busy_timeout = 3000;", conn))

                    cmdBusy.ExecuteNonQuery();



                string machineId = MachineHelper.GetMachineId();



                string sql = @"

SELECT 

    SubscriptionId,

    MachineId,

    ExpiryDate,

    LastCheckedDate,

    IsActive

FROM SubscriptionInfo

WHERE MachineId = @mid

ORDER BY SubscriptionId DESC

LIMIT 1";



                using (var cmd = new SQLiteCommand(sql, conn))

                {

                    cmd.Parameters.AddWithValue("@mid", machineId);



                    using (var reader = cmd.ExecuteReader())

                    {

                        if (!reader.Read())

                        {

                            message = "No subscription found for this machine.";

                            return false;

                        }



                        if (Convert.ToInt32(reader["IsActive"]) != 1)

                        {

                            message = "Subscription inactive or blocked.";

                            return false;

                        }



                        DateTime expiry = DateTime.Parse(reader["ExpiryDate"].ToString());



                        // An expiry on today's date is not less than DateTime.Today, so the
                        // subscription still counts as valid on that day.
                        if (expiry < DateTime.Today)

                        {

                            message = "Subscription expired on " + expiry.ToString("dd-MMM-yyyy");

                            return false;

                        }



                        if (reader["LastCheckedDate"] != DBNull.Value &&

                            !string.IsNullOrWhiteSpace(reader["LastCheckedDate"].ToString()))

                        {

                            DateTime last = DateTime.Parse(reader["LastCheckedDate"].ToString());

                            // If the clock now shows a day earlier than the date saved at the last
                            // successful check, the check fails.
                            if (DateTime.Today < last)

                            {

                                message = "System date tampered.";

                                return false;

                            }

                        }



                        using (var update = new SQLiteCommand(

                            @"UPDATE SubscriptionInfo 

                      SET LastCheckedDate = @d 

                      WHERE SubscriptionId = @id", conn))

                        {

                            // Saved as yyyy-MM-dd, which DateTime.Parse reads back on the next
                            // call.
                            update.Parameters.AddWithValue("@d", DateTime.Today.ToString("yyyy-MM-dd"));

                            update.Parameters.AddWithValue("@id", reader["SubscriptionId"]);

                            update.ExecuteNonQuery();

                        }



                        return true;

                    }

                }

            }

        }

        catch (Exception ex)

        {

            message = "Subscription check failed: " + ex.Message;

            return false;

        }

    }

}
