/*
 * Reads the audition list, checks for an application and records one, with every query going
 * through Fill, which binds audition_id and user_id from the given instance as parameters.
 */
using System.Data;
using Mono.Data.Sqlite;

// Auditions and the applications for them, kept in SQLite in App_Data.
public class AuditionBuilderProperty
{
    const string ConnectionString = "Data Source=|DataDirectory|auditions.db";

    public int audition_id { get; set; }
    public int user_id { get; set; }

    public DataTable GetAuditionDetails()
    {
        return Fill("select * from audition order by audition_id", this);
    }
    public DataTable CheckApplyAudition(AuditionBuilderProperty AP)
    {
        // Any returned row means an application already exists for this audition and user pair.
        return Fill("select * from apply_audition where audition_id = @audition_id and user_id = @user_id", AP);
    }
    public void ApplyAudition(AuditionBuilderProperty AP)
    {
        // The insert runs through Fill, so its returned table holds no rows and is discarded.
        Fill("insert into apply_audition(audition_id, user_id) values(@audition_id, @user_id)", AP);
    }
    private DataTable Fill(string sql, AuditionBuilderProperty AP)
    {
        DataTable dt = new DataTable();
        using (SqliteDataAdapter da = new SqliteDataAdapter(sql, ConnectionString))
        {
            // Both parameters are bound on every call, even when the SQL uses neither, as in
            // GetAuditionDetails.
            da.SelectCommand.Parameters.AddWithValue("@audition_id", AP.audition_id);
            da.SelectCommand.Parameters.AddWithValue("@user_id", AP.user_id);
            da.Fill(dt);
        }
        return dt;
    }
}
