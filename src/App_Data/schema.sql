create table audition(audition_id integer primary key, title text);
create table apply_audition(audition_id integer, user_id integer);
