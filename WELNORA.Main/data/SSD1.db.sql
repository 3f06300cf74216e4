-- SSD1Form parameter database SSD1.db (its DefaultFile), made at build time. The basic settings
-- are BasicModule's own fields; RegisterParamTable holds the 内测参数 page of 内测模式
-- (DemoModule_SSD), as in ESS42.db.sql.
CREATE TABLE RegisterParamTable (ParamName TEXT, GroupName TEXT, ParamType TEXT, Address TEXT,
    StartBit TEXT, BitLength TEXT, CurValue TEXT, SetValue TEXT, Defaults TEXT, Range TEXT,
    Unit TEXT, Rate TEXT, Option TEXT, TypeRW TEXT, Visible TEXT, Diff TEXT, PA_XX TEXT,
    RegName TEXT, CANIndex TEXT, Subindex TEXT, FormName TEXT, Description TEXT, uniqueId TEXT,
    SerialNo TEXT);
INSERT INTO RegisterParamTable VALUES
    ('内测启停', '内测运行', '内测参数', '0x0040', '0', '1', '', '', '0', '0-1', '', '1', '0-停止|1-运行', 'ReadWrite', 'TRUE', '', 'PA-40', 'PA_40', '', '', 'SSD1Form', '', '1', '1'),
    ('内测方向', '内测运行', '内测参数', '0x0040', '1', '1', '', '', '0', '0-1', '', '1', '0-正转|1-反转', 'ReadWrite', 'TRUE', '', 'PA-40', 'PA_40', '', '', 'SSD1Form', '', '2', '2'),
    ('内测转速', '内测运行', '内测参数', '0x0041', '0', '16', '', '', '60', '0-3000', 'rpm', '1', '', 'ReadWrite', 'TRUE', '', 'PA-41', 'PA_41', '', '', 'SSD1Form', '', '3', '3'),
    ('内测加减速时间', '内测运行', '内测参数', '0x0042', '0', '16', '', '', '100', '0-10000', 'ms', '1', '', 'ReadWrite', 'TRUE', '', 'PA-42', 'PA_42', '', '', 'SSD1Form', '', '4', '4');
