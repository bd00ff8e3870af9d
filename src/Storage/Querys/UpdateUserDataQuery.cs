/*
 * An Action query that copies a User's avatar, motto, sex, credits and pixels into the row matched
 * by User.ID, leaving other columns unchanged.
 */
using System;
using Project_habSock3t.Habbo.Users;

namespace Project_habSock3t.Storage.Querys
{
    class UpdateUserDataQuery : Query
    {
        public UpdateUserDataQuery(User _User)
        {
            this.Listen("UPDATE users SET avatar = @avatar, motto = @motto, sex = @sex, credits = @credits, pixels = @pixels WHERE id = @id LIMIT 1", QueryType.Action);
            this.Push("avatar", _User.Avatar);
            this.Push("motto", _User.Motto);
            this.Push("sex", _User.Sex);
            this.Push("credits", _User.Credits);
            this.Push("pixels", _User.Pixels);
            this.Push("id", _User.ID);
        }
    }
}
