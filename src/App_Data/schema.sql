-- 网站的数据库:表结构与试用数据。SQL Server(库的排序规则为 Chinese_PRC_CI_AS)与 stubs/sqlserver.py 都可执行。
CREATE TABLE caidan (id int PRIMARY KEY, pid int, title nvarchar(50), herf nvarchar(200), icon nvarchar(50));
INSERT INTO caidan (id, pid, title, herf, icon) VALUES
(1, 0, '首页', 'app/indexmain.aspx', 'layui-icon-home'),
(2, 0, '考核管理', '', 'layui-icon-form'),
(3, 2, '方案添加', 'kaohe/fanganadd.aspx', ''),
(4, 2, '累计汇总', 'kaohe/huizong_leiji.aspx', ''),
(5, 2, '汇总', 'kaohe/huizong_big.aspx', ''),
(6, 0, '系统管理', '', 'layui-icon-set'),
(7, 6, '数据库', 'database/admin_database.aspx', ''),
(8, 6, '新闻', 'tab.aspx', '');

CREATE TABLE juese (id int PRIMARY KEY, pid int, name nvarchar(50));
INSERT INTO juese (id, pid, name) VALUES (1, 0, '管理员'), (2, 1, '教学秘书'), (3, 2, '教师'), (4, 0, '学生');

CREATE TABLE yonghu (account nvarchar(50) PRIMARY KEY, password nvarchar(50), roleid int);
INSERT INTO yonghu (account, password, roleid) VALUES ('admin', 'admin888', 1), ('mishu', '123456', 2);

CREATE TABLE onlineips (ip nvarchar(50), names nvarchar(50), shijian datetime);

CREATE TABLE fangwen (num int);
INSERT INTO fangwen (num) VALUES (0);

CREATE TABLE news (id int PRIMARY KEY, title nvarchar(100), fenlei nvarchar(50));
INSERT INTO news (id, title, fenlei) VALUES (1, '开学通知', '通知'), (2, '期末考试安排', '通知'), (3, '教学检查简报', '简报');

CREATE TABLE defen (fanganid int, userid int, fenshu float, shijian datetime);
INSERT INTO defen (fanganid, userid, fenshu, shijian) VALUES
(1, 1, 80, '2026-03-05'), (1, 1, 90, '2026-03-20'), (1, 1, 70, '2026-04-10'), (1, 2, 60, '2026-03-10'), (2, 1, 50, '2026-03-15');
