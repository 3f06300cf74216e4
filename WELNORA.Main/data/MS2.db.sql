-- MS2xxForm parameter database MS2.db (its DefaultFile), made at build time. The basic settings
-- are BasicModule's own fields; RegisterParamTable holds the pages of the tool menu: 内测参数
-- (内测模式, DemoModule_MS2) and 力矩参数 (力矩模式(MS2), TorqueModule_MS2), as in ESS42.db.sql.
CREATE TABLE RegisterParamTable (ParamName TEXT, GroupName TEXT, ParamType TEXT, Address TEXT,
    StartBit TEXT, BitLength TEXT, CurValue TEXT, SetValue TEXT, Defaults TEXT, Range TEXT,
    Unit TEXT, Rate TEXT, Option TEXT, TypeRW TEXT, Visible TEXT, Diff TEXT, PA_XX TEXT,
    RegName TEXT, CANIndex TEXT, Subindex TEXT, FormName TEXT, Description TEXT, uniqueId TEXT,
    SerialNo TEXT);
INSERT INTO RegisterParamTable VALUES
    ('内测启停', '内测运行', '内测参数', '0x0040', '0', '1', '', '', '0', '0-1', '', '1', '0-停止|1-运行', 'ReadWrite', 'TRUE', '', 'PA-40', 'PA_40', '', '', 'MS2xxForm', '', '1', '1'),
    ('内测方向', '内测运行', '内测参数', '0x0040', '1', '1', '', '', '0', '0-1', '', '1', '0-正转|1-反转', 'ReadWrite', 'TRUE', '', 'PA-40', 'PA_40', '', '', 'MS2xxForm', '', '2', '2'),
    ('内测转速', '内测运行', '内测参数', '0x0041', '0', '16', '', '', '60', '0-3000', 'rpm', '1', '', 'ReadWrite', 'TRUE', '', 'PA-41', 'PA_41', '', '', 'MS2xxForm', '', '3', '3'),
    ('内测加减速时间', '内测运行', '内测参数', '0x0042', '0', '16', '', '', '100', '0-10000', 'ms', '1', '', 'ReadWrite', 'TRUE', '', 'PA-42', 'PA_42', '', '', 'MS2xxForm', '', '4', '4'),
    ('力矩使能', '力矩控制', '力矩参数', '0x0044', '0', '1', '', '', '0', '0-1', '', '1', '0-关闭|1-打开', 'ReadWrite', 'TRUE', '', 'PA-44', 'PA_44', '', '', 'MS2xxForm', '', '5', '5'),
    ('力矩方向', '力矩控制', '力矩参数', '0x0044', '1', '1', '', '', '0', '0-1', '', '1', '0-CW|1-CCW', 'ReadWrite', 'TRUE', '', 'PA-44', 'PA_44', '', '', 'MS2xxForm', '', '6', '6'),
    ('力矩给定', '力矩控制', '力矩参数', '0x0045', '0', '16', '', '', '0', '0-100', '%', '1', '', 'ReadWrite', 'TRUE', '', 'PA-45', 'PA_45', '', '', 'MS2xxForm', '', '7', '7'),
    ('速度限制', '力矩控制', '力矩参数', '0x0046', '0', '16', '', '', '1000', '0-3000', 'rpm', '1', '', 'ReadWrite', 'TRUE', '', 'PA-46', 'PA_46', '', '', 'MS2xxForm', '', '8', '8');
